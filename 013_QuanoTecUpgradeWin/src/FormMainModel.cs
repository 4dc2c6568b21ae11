/*
 * Holds the main window's bindable text properties and its button handlers. mdToDb connects a
 * JobTool to a TaskShowForm. The form's model gets a cancel callback that flags the tool and a
 * work callback that the form runs on its own thread. The form is then shown modally over the
 * calling window.
 */
using CPF;
using CPF.Controls;
using CPF.Drawing;
using QuanoTec.UpgradeCommon;
using CPF.Linux;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Text.Json;
using System.Text.Encodings.Web;
using System.Transactions;

namespace QuanoTec.UpgradeWin
{
    internal class FormMainModel : CpfObject
    {
        internal FormMainModel()
        {
        }
        
        /// <summary>
        /// Each property stores its value through CpfObject under its own name string, so bindings
        /// and accessors must use exactly that key.
        /// </summary>
        internal string lb_dbText
        {
            get
            {
                return GetValue<string>("lb_dbText");
            }
            set
            {
                SetValue(value, "lb_dbText");
            }
        }
        

        internal void Load()
        {
            
        }



        internal string thisText
        {
            get
            {
                return GetValue<string>("thisText");
            }
            set
            {
                SetValue(value, "thisText");
            }
        }
        internal string txt_oldText
        {
            get
            {
                return GetValue<string>("txt_oldText");
            }
            set
            {
                SetValue(value, "txt_oldText");
            }
        }
        internal string txt_newText
        {
            get
            {
                return GetValue<string>("txt_newText");
            }
            set
            {
                SetValue(value, "txt_newText");
            }
        }

        internal void closeWin(Window win)
        { 
            win.Close();
        }
        #region OnMDtoDB
        private void mdToDb(Window win)
        {
            var sm = new TaskShowFormModel();
            var showForm = TaskShowForm.NewWin(sm);
            // True makes the progress form's cancel button visible, since that button's visibility
            // is computed from IsCancel.
            sm.IsCancel = true;
            var jobTool = new JobTool();

            sm.DelTaskcancelProcess = new DelTaskCancelProcess(() =>
            {
                jobTool.IsCancel = true;
            });

            // Runs on the form's worker thread; closeWin sends the close back to the main thread
            // once the jobs finish or stop after a cancel.
            sm.DelTaskshowProcess = new DelTaskShowProcess((logWriter) =>
            {
                jobTool.ExecJobs(logWriter);
                showForm.closeWin();
            });

            showForm.ShowDialogSync(win);
        }
        private void apputilToMd(Window win)
        {
            MessageBox.Show("完成");
        }
        private void downWin(Window win)
        {
            MessageBox.Show("完成");
        }
        #endregion
    }
}
