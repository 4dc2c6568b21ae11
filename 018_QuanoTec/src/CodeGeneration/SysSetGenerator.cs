/*
 * Creates the bridge table and preview form for a GenerateModel and fills the form with fields.
 * GenerateSetup makes the table, gives it to ColumnRegistry, and creates the form. It then builds
 * the fields and the form HTML, all through inherited SysSetupBuilder helpers.
 */
using System.Text;
using AndroidWriting;
using Core;
using Core2;
using QuanoTec.Design;
using QuanoTec.Sys.Model;
namespace CodeGeneration
{
    class SysSetGenerator:SysSetupBuilder
    {
        internal void GenerateSetup(GenerateModel model , StringBuilder log)
        {
            SysSetTable table=CreateTable(model,model.TitleCaseAlias+ResourceKeys.blwv(),log);
            table.Alias=model.QualifyName(ResourceKeys.blww());
            model.BridgeTable = table;
            // SetTable has to run before BuildFormFields, because the column helpers called there
            // receive ColumnRegistry.
            ColumnRegistry.SetTable(table);
            SysSetForm form=CreateForm(model,table,log);
            form.SearchFilter=table.SerialNo;
            model.PreviewForm = form;
            BuildFormFields(model,table,form,log);
            BuildFormHtml(form);
        }
        private void BuildFormFields(GenerateModel model , SysSetTable table , SysSetForm form , StringBuilder log)
        {
            datalistAttr attr=new datalistAttr();
            FitLayoutDesignModel design=CreateDesignDocument();
            SysSetColumn keyColumn=CreatePrimaryKeyColumn(table,ColumnRegistry,ResourceKeys.blwv(),ResourceKeys.blwx(),false);
            model.MarkerColumn = keyColumn;
            // Each field takes the next index: empty 0, sign 1, null 2, column 3, key column only
            // 4, null sub 5. AddFormKeyColumn takes none.
            int index=0;
            CreateEmptyFormField(model,table,form,index++,log);
            model.SignColumn = CreateOptionalColumnWithFormField(model,form,table,ColumnRegistry,ResourceKeys.amoz(),ResourceKeys.avhr(),model.StatusList.SerialNo,true,false,true,index++,design,true,attr,log,false,true);
            CreateNullFormField(model,table,form,index++,log);
            AddFormColumnField(model,form,table,ColumnRegistry,ResourceKeys.apfp(),ResourceKeys.blwy(),50,true,true,true,index++,design,attr,log);
            AddFormColumnOnly(model,form,table,ColumnRegistry,keyColumn,index++,design,attr,log);
            CreateNullSubFormField(model,table,form,index++,log);
            AddFormKeyColumn(model,table,ColumnRegistry,form,log);
            // Runs last, after every field has been added to design and attr.
            CreateOnlineDesign(design,form,attr,log);
        }
        /// <summary>
        /// There is one registry per generator instance, and it is kept across calls.
        /// </summary>
        internal InsertSqlBuilder ColumnRegistry=new InsertSqlBuilder();
    }
}
