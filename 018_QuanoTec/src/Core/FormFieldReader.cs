/*
 * Loads the field configuration of a form and indexes the fields that map to table columns by
 * their column serial number.
 */
using HtmlAgilityPack;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Text;
using QuanoTec.Design;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;

namespace Core
{
    /// <summary>
    /// 表单配置相关的实体
    /// </summary>
    class FormFieldReader : BasicInstance<FormFieldReader>
    {
        /// <summary>
        /// Static, so one data-access object is shared by every FormFieldReader instance.
        /// </summary>
        static readonly DataAccess2.FormFieldDal formFieldDal = new DataAccess2.FormFieldDal();

        internal bool TryGetFormFields(string formSerialNo, out Dictionary<string, SysSetFormField> columnFields, out List<SysSetFormField> fields, bool includeHidden, ref StringBuilder errors)
        {
            columnFields = new Dictionary<string, SysSetFormField>();
            SysSetFormField query = new SysSetFormField() { FormSNO = formSerialNo };
            // On failure the method returns false with columnFields empty; fields and errors hold
            // whatever the data-access call left in them.
            if (!formFieldDal.SelectFieldsByForm(query, out fields, ref errors))
            {
                return false;
            }
            foreach (var field in fields)
            {
                // Only fields that are columns, have a column number and are not labels are
                // indexed; the fields list itself stays complete and unfiltered.
                if (field.IsColumn && !string.IsNullOrEmpty(field.ColumnSNO) && field.TagType != TagType.Label)
                {
                    if (includeHidden)
                    {
                        // This uses indexer assignment, so if two fields share a ColumnSNO the
                        // later one replaces the earlier.
                        columnFields[field.ColumnSNO] = field;
                    }
                    else
                    {
                        // Without includeHidden, fields whose Display is false are left out of the
                        // dictionary.
                        if (field.Display)
                            columnFields[field.ColumnSNO] = field;
                    }
                }
            }
            return true;
        }
    }
}
