/*
 * Holds one app-package row as CPF properties, so bound views can follow value changes. Two
 * visibilities are computed from PackageType and IconType and recomputed when either changes.
 * closeWin closes whichever window it is given.
 */
using CPF;
using CPF.Controls;
using CPF.Design;
using CPF.Drawing;
using CPF.Shapes;

namespace QuanoTec.FormLib
{
	class SysAppPackageModel : CpfObject
	{
		/// <summary>
		/// Each property is stored under its own name through GetValue/SetValue rather than in a
		/// backing field.
		/// </summary>
		internal int AppPackageId { get { return GetValue<int>("AppPackageId"); } set { SetValue(value, "AppPackageId"); } }
		internal string Name { get { return GetValue<string>("Name"); } set { SetValue(value, "Name"); } }
		internal string CreateTime { get { return GetValue<string>("CreateTime"); } set { SetValue(value, "CreateTime"); } }
		internal int PackageType { get { return GetValue<int>("PackageType"); } set { SetValue(value, "PackageType"); } }

        [CPF.Computed("PackageType")]
		internal Visibility AppPackageExecBtnVisibility
		{
			get
			{
				// Any negative PackageType hides the button, and zero or above shows it; for
				// example, -1 gives Hidden and 0 gives Visible.
				if (PackageType < 0) return Visibility.Hidden;
				else return Visibility.Visible;
			}
		}

		[CPF.Computed(new[] { nameof(PackageType), nameof(IconType) })]
		internal Visibility AppPackageDownBtnVisibility
		{
			get
			{
				// Visible only when both values are 9; for example, PackageType 9 with IconType 3
				// gives Hidden.
				if (PackageType != 9 || IconType != 9) return Visibility.Hidden;
				else return Visibility.Visible;
			}
		}
		internal int IconType { get { return GetValue<int>("IconType"); } set { SetValue(value, "IconType"); } }
		internal string IconTypeText { get { return GetValue<string>("IconTypeText"); } set { SetValue(value, "IconTypeText"); } }
		internal string AppPackageParams { get { return GetValue<string>("AppPackageParams"); } set { SetValue(value, "AppPackageParams"); } }
		internal string Alias { get { return GetValue<string>("Alias"); } set { SetValue(value, "Alias"); } }
		internal string PackageTypeText { get { return GetValue<string>("PackageTypeText"); } set { SetValue(value, "PackageTypeText"); } }
		internal string AppPackageMsg { get { return GetValue<string>("AppPackageMsg"); } set { SetValue(value, "AppPackageMsg"); } }
		/// <summary>
		/// Marked NotCpfProperty, so it is a plain auto-property instead of going through
		/// GetValue/SetValue like the others.
		/// </summary>
		[NotCpfProperty]
		internal QuanoTec.Sys.Model.SysAppPackage sysAppPackage { get; set; }

		internal void closeWin( Window win)
		{
			win.Close();
		}

	}
}
