/*
 * Most classes here are print-model elements that hold a few string, int and bool fields and move
 * them through three overridable steps: ReadFrom fills the fields from an IGetData record, WriteTo
 * stores them into an ISetData record under the same Core2.ResourceKeys keys, and SetupForPrint
 * loads fixed values for a print pass. Nested parts are handled by passing the same call on,
 * either into the same record (Cell, Texts, Flags) or into a sub-record made with CreateISetData
 * and stored under its own key (IntNode, HeaderBlock, ReportSection children). PrintJobSettings
 * sits on top, holding two IntNodes and a list of HeaderBlock sections, and GetInstance builds one
 * through PrintModelRegister using a key from KeyTable.
 */
using App.Layouts;
using App.Export;
namespace App.Layouts
{
/// <summary>
/// A node with three parts (Cell, Texts, Flags) and one int. The parts read and write straight into
/// the node's own record rather than into sub-records, so their keys and azux all sit side by side
/// in one record.
/// </summary>
internal class IntNode : NodeBase
        {
           /// <summary>
           /// Stored under azux; SetupForPrint sets it to -1.
           /// </summary>
           private int value;

           /// <summary>
           /// Getter and setter are overloads of one method name instead of a property; the call
           /// with no argument reads and the call with an int writes.
           /// </summary>
           public int Value( )
           {
              return this.value;
        }

           public void Value( int c )
           {
              this.value = c;
        }

           /// <summary>
           /// Base first, then each part from the same record c, then the value, so a record
           /// produced by WriteTo below reads back into the same fields.
           /// </summary>
           internal override void ReadFrom(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
           {
             base.ReadFrom(c);
             Cell.ReadFrom(c);
             Texts.ReadFrom(c);
             Flags.ReadFrom(c);
             this.Value(c.GetIntValue(Core2.ResourceKeys.azux()));
          }

           /// <summary>
           /// Mirror of ReadFrom into the one record c: parts, then the value under azux, then the
           /// base last.
           /// </summary>
           internal override void WriteTo(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
           {
             Cell.WriteTo(c);
             Texts.WriteTo(c);
             Flags.WriteTo(c);
             c.SetValue(Core2.ResourceKeys.azux(), this.Value());
           
             base.WriteTo(c);
          }

           /// <summary>
           /// Base and part setup run first and the value is set last, so the -1 holds regardless
           /// of what the parts' setup does.
           /// </summary>
           internal override void SetupForPrint(QuanoTec.Print.PrintCreateContext c)
           {
             base.SetupForPrint(c);
             Cell.SetupForPrint(c);
             Texts.SetupForPrint(c);
             Flags.SetupForPrint(c);
             this.Value( -1 );
          }

           /// <summary>
           /// The parts are created with the node and replaced by no method here;
           /// PrintJobSettings.ConfigureDefaults changes the Cell of its PrimaryNode.
           /// </summary>
           public TableCellElement Cell = new TableCellElement( );

           public ToggleElement Texts = new ToggleElement( );

           public CaptionElement Flags = new CaptionElement( );
        }
}
namespace CodeGen.Pages
{
/// <summary>
/// Label, enabled flag and width, stored under ajxa, aifz and azva. Read and write accessors have
/// different names (Label4 reads and Label3 writes, Width4 reads and Width5 writes), but each pair
/// touches the same field.
/// </summary>
internal class FormatOptions : ElementBase
        {
           public string Label4( )
           {
              return this.label;
        }

           public void Label3( string c )
           {
              this.label = c;
        }

           public bool IsEnabled( )
           {
              return this.isEnabled;
        }

           public void IsEnabled( bool c )
           {
              this.isEnabled = c;
        }

           public int Width4( )
           {
              return this.width;
        }

           public void Width5( int c )
           {
              this.width = c;
        }

           /// <summary>
           /// Base first, then each field through its setter, using the same three keys WriteTo
           /// uses.
           /// </summary>
           internal override void ReadFrom( com.jalvanix.ixritec.appcom.common.framework.IGetData c )
           {
             base.ReadFrom(c);
          
             this.Label3(c.GetStringValue(Core2.ResourceKeys.ajxa()));
          
             this.IsEnabled(c.GetBoolValue(Core2.ResourceKeys.aifz()));
          
             this.Width5(c.GetIntValue(Core2.ResourceKeys.azva()));
          }

           /// <summary>
           /// Fields are written through their getters and the base is written last.
           /// </summary>
           internal override void WriteTo( com.jalvanix.ixritec.appcom.common.framework.ISetData c )
           {
          
             c.SetValue(Core2.ResourceKeys.ajxa(), this.Label4());
          
             c.SetValue(Core2.ResourceKeys.aifz(), this.IsEnabled());
          
             c.SetValue(Core2.ResourceKeys.azva(), this.Width4());
          
             base.WriteTo(c);
          }

           /// <summary>
           /// Print defaults: disabled, width 0, label from ahpr; base setup runs first so these
           /// values win.
           /// </summary>
           internal override void SetupForPrint( QuanoTec.Print.PrintCreateContext c )
           {
             base.SetupForPrint(c);
             this.IsEnabled( false );
             this.Label3( Core2.ResourceKeys.ahpr( ) );
             this.Width5( 0 );
          }

           private string label;

           private bool isEnabled;

           private int width;
}
}
namespace CodeGen.Pages
{
/// <summary>
/// Two strings and two ints. Its keys azvs, azvu and azva are the same ones CodedSetting uses for
/// Kind, Level and Priority, and azva is also FormatOptions' width key.
/// </summary>
internal class TextPairSettings : ElementBase
       {
           public string FirstText( )
           {
              return this.firstText;
        }

           public void FirstText( string c )
           {
              this.firstText = c;
        }

           public string SecondText( )
           {
              return this.secondText;
        }

           public void SecondText( string c )
           {
              this.secondText = c;
        }

           public int FirstNumber( )
           {
              return this.firstNumber;
        }

           public void FirstNumber( int c )
           {
              this.firstNumber = c;
        }

           public int SecondNumber( )
           {
              return this.secondNumber;
        }

           public void SecondNumber( int c )
           {
              this.secondNumber = c;
        }

           /// <summary>
           /// Base first, then the four fields; the key order matches WriteTo.
           /// </summary>
           internal override void ReadFrom( com.jalvanix.ixritec.appcom.common.framework.IGetData c )
           {
             base.ReadFrom(c);
          
             this.FirstText(c.GetStringValue(Core2.ResourceKeys.azvo()));
          
             this.SecondText(c.GetStringValue(Core2.ResourceKeys.azvs()));
          
             this.FirstNumber(c.GetIntValue(Core2.ResourceKeys.azvu()));
          
             this.SecondNumber(c.GetIntValue(Core2.ResourceKeys.azva()));
          }

           /// <summary>
           /// Fields are written through their getters, base last.
           /// </summary>
           internal override void WriteTo( com.jalvanix.ixritec.appcom.common.framework.ISetData c )
           {
          
             c.SetValue(Core2.ResourceKeys.azvo(), this.FirstText());
          
             c.SetValue(Core2.ResourceKeys.azvs(), this.SecondText());
          
             c.SetValue(Core2.ResourceKeys.azvu(), this.FirstNumber());
          
             c.SetValue(Core2.ResourceKeys.azva(), this.SecondNumber());
          
             base.WriteTo(c);
          }

           /// <summary>
           /// Print defaults: FirstNumber 1, SecondNumber 0, texts from azvp and aktn. These are
           /// the same values CodedSetting gives Level, Priority, Note and Kind, and for Kind and
           /// Level the keys match as well.
           /// </summary>
           internal override void SetupForPrint( QuanoTec.Print.PrintCreateContext c )
           {
             base.SetupForPrint(c);
             this.SecondNumber( 0 );
             this.FirstText( Core2.ResourceKeys.azvp( ) );
             this.SecondText( Core2.ResourceKeys.aktn( ) );
             this.FirstNumber( 1 );
          }

           private string firstText;

           private string secondText;

           private int firstNumber;

           private int secondNumber;
}
}
namespace App.Layouts
{
/// <summary>
/// Four strings, four ints and a list of child elements of any type the register can build. It has
/// no SetupForPrint override, so a print pass runs NodeBase's empty one and leaves these fields as
/// they are.
/// </summary>
internal class ReportSection : NodeBase
        {
           public string Title( )
           {
              return this.title;
        }

           public void Title( string c )
           {
              this.title = c;
        }

           public string Subtitle( )
           {
              return this.subtitle;
        }

           public void Subtitle( string c )
           {
              this.subtitle = c;
        }

           public string Footer( )
           {
              return this.footer;
        }

           public void Footer( string c )
           {
              this.footer = c;
        }

           public string Note( )
           {
              return this.note;
        }

           public void Note( string c )
           {
              this.note = c;
        }

           public int Columns( )
           {
              return this.columns;
        }

           public void Columns( int c )
           {
              this.columns = c;
        }

           public int Rows( )
           {
              return this.rows;
        }

           public void Rows( int c )
           {
              this.rows = c;
        }

           public int Spacing( )
           {
              return this.spacing;
        }

           public void Spacing( int c )
           {
              this.spacing = c;
        }

           public int Margin( )
           {
              return this.margin;
        }

           public void Margin( int c )
           {
              this.margin = c;
        }

           /// <summary>
           /// Scalars first, then Children is rebuilt from the record list under auuo. The old list
           /// is replaced, not merged, so children present before the call are dropped.
           /// </summary>
           internal override void ReadFrom( com.jalvanix.ixritec.appcom.common.framework.IGetData c )
           {
             base.ReadFrom(c);
          
             this.Title(c.GetStringValue(Core2.ResourceKeys.azvx()));
          
             this.Subtitle(c.GetStringValue(Core2.ResourceKeys.azvy()));
          
             this.Footer(c.GetStringValue(Core2.ResourceKeys.ajwu()));
          
             this.Note(c.GetStringValue(Core2.ResourceKeys.ajsv()));
          
             this.Columns(c.GetIntValue(Core2.ResourceKeys.akek()));
          
             this.Rows(c.GetIntValue(Core2.ResourceKeys.akej()));
          
             this.Spacing(c.GetIntValue(Core2.ResourceKeys.aztx()));
          
             this.Margin(c.GetIntValue(Core2.ResourceKeys.azty()));
          
             // With a list of, say, two sub-records, two elements are created and added in the
             // same order.
             System.Collections.Generic.List<com.jalvanix.ixritec.appcom.common.framework.IGetData> n = c.GetIGetDataListValue(Core2.ResourceKeys.auuo());
          
             this.Children = new System.Collections.Generic.List<ElementBase>();
          
             foreach (com.jalvanix.ixritec.appcom.common.framework.IGetData i in n)
            {
                // The element type comes from each sub-record's own awkf string; the register
                // builds an instance of that type and the child then reads the rest of its own
                // sub-record.
                ElementBase l = QuanoTec.Print.PrintModelRegister.CreateModel(i.GetStringValue(Core2.ResourceKeys.awkf()));
                l.ReadFrom(i);
                this.Children.Add(l);
            }
          }

           /// <summary>
           /// Linear scan comparing Id with the string == operator, which compares by value. With
           /// duplicate ids the first in list order wins; with no match or an empty list it returns
           /// null.
           /// </summary>
           internal ElementBase FindChild( string c )
           {
              foreach (ElementBase i in this.Children)
            {
                 if (i.Id == c)
                {
                   return i;
                }
            }
             return null;
          }

           /// <summary>
           /// Base first here, unlike the CodeGen.Pages elements, which call it last. Then the
           /// scalars, then each child into a fresh sub-record, all gathered and stored as one list
           /// under auuo, the key ReadFrom reads.
           /// </summary>
           internal override void WriteTo( com.jalvanix.ixritec.appcom.common.framework.ISetData c )
           {
             base.WriteTo(c);
          
             c.SetValue(Core2.ResourceKeys.azvx(), this.Title());
          
             c.SetValue(Core2.ResourceKeys.azvy(), this.Subtitle());
          
             c.SetValue(Core2.ResourceKeys.ajwu(), this.Footer());
          
             c.SetValue(Core2.ResourceKeys.ajsv(), this.Note());
          
             c.SetValue(Core2.ResourceKeys.akek(), this.Columns());
          
             c.SetValue(Core2.ResourceKeys.akej(), this.Rows());
          
             c.SetValue(Core2.ResourceKeys.aztx(), this.Spacing());
          
             c.SetValue(Core2.ResourceKeys.azty(), this.Margin());
          
             System.Collections.Generic.List<com.jalvanix.ixritec.appcom.common.framework.ISetData> e = new System.Collections.Generic.List<com.jalvanix.ixritec.appcom.common.framework.ISetData>();
          
             foreach (ElementBase n in this.Children)
            {
                // Each child gets its own sub-record, so two children with matching keys do not
                // overwrite each other.
                com.jalvanix.ixritec.appcom.common.framework.ISetData l = c.CreateISetData();
                n.WriteTo(l);
                e.Add(l);
            }
          
             c.SetISetListDataValue(Core2.ResourceKeys.auuo(), e);
          }

           private string title;

           private string subtitle;

           private string footer;

           private string note;

           private int columns;

           private int rows;

           private int spacing;

           private int margin;

           /// <summary>
           /// Public field that ReadFrom swaps for a new list; code holding the old list will not
           /// see the children read afterwards.
           /// </summary>
           public System.Collections.Generic.List<ElementBase> Children = new System.Collections.Generic.List<ElementBase>();
        }
}
namespace App.Layouts
{
/// <summary>
/// Base for the App.Layouts nodes, with empty hooks. IntNode and HeaderBlock call base in all three
/// overrides and ReportSection in ReadFrom and WriteTo, so behaviour added here reaches each of
/// them.
/// </summary>
internal class NodeBase
        {
           internal virtual void ReadFrom( com.jalvanix.ixritec.appcom.common.framework.IGetData c )
           {
        }

           internal virtual void WriteTo( com.jalvanix.ixritec.appcom.common.framework.ISetData c )
           {
        }

           internal virtual void SetupForPrint( QuanoTec.Print.PrintCreateContext c )
           {
        }
        }
}
namespace App.Export
{

/// <summary>
/// Key strings fetched from Core2.ResourceKeys into static readonly fields. The static constructor
/// runs once before any of them is first read, and readonly lets only it assign them.
/// </summary>
internal class KeyTable
        {
           /// <summary>
           /// FourthKey gets its value from the same azvf method TitledText uses for its print-time
           /// Name.
           /// </summary>
           static KeyTable( )
           {
             KeyTable.FirstKey = Core2.ResourceKeys.ajtx( );
          
             KeyTable.SecondKey = Core2.ResourceKeys.azvr( );
          
             KeyTable.ThirdKey = Core2.ResourceKeys.akeh( );
          
             KeyTable.FourthKey = Core2.ResourceKeys.azvf( );
          
             KeyTable.FifthKey = Core2.ResourceKeys.azvb( );
          
             KeyTable.SixthKey = Core2.ResourceKeys.azvq( );
          
             KeyTable.SeventhKey = Core2.ResourceKeys.azvn( );
          
             KeyTable.PrintJobSettingsKey = Core2.ResourceKeys.akeq( );
          }

           internal static readonly string FirstKey;

           internal static readonly string SecondKey;

           internal static readonly string ThirdKey;

           internal static readonly string FourthKey;

           internal static readonly string FifthKey;

           internal static readonly string SixthKey;

           internal static readonly string SeventhKey;

           /// <summary>
           /// Used by PrintJobSettings.GetInstance to ask the register for that element type.
           /// </summary>
           internal static readonly string PrintJobSettingsKey;
        }
}
namespace CodeGen.Pages
{
/// <summary>
/// Name under azvc and description under ajer.
/// </summary>
internal class TitledText : ElementBase
        {
           public string Name( )
           {
              return this.name;
        }

           public void Name( string c )
           {
              this.name = c;
        }

           public string Description( )
           {
              return this.description;
        }

           public void Description( string c )
           {
              this.description = c;
        }

           /// <summary>
           /// Base first, then name and description.
           /// </summary>
           internal override void ReadFrom( com.jalvanix.ixritec.appcom.common.framework.IGetData c )
           {
             base.ReadFrom(c);
          
             this.Name(c.GetStringValue(Core2.ResourceKeys.azvc()));
          
             this.Description(c.GetStringValue(Core2.ResourceKeys.ajer()));
          }

           /// <summary>
           /// Fields first, base last, the reverse of ReadFrom's order.
           /// </summary>
           internal override void WriteTo( com.jalvanix.ixritec.appcom.common.framework.ISetData c )
           {
          
             c.SetValue(Core2.ResourceKeys.azvc(), this.Name());
          
             c.SetValue(Core2.ResourceKeys.ajer(), this.Description());
          
             base.WriteTo(c);
          }

           /// <summary>
           /// Print defaults come from ahpr for the description and azvf for the name, after base
           /// setup.
           /// </summary>
           internal override void SetupForPrint( QuanoTec.Print.PrintCreateContext c )
           {
             base.SetupForPrint(c);
             this.Description( Core2.ResourceKeys.ahpr( ) );
             this.Name( Core2.ResourceKeys.azvf( ) );
          }

           private string name;

           private string description;
}
}
namespace CodeGen.Pages
{
/// <summary>
/// Three strings and two ints. Code and Note use keys of their own (azuz, azvt); Kind, Level and
/// Priority share key names with TextPairSettings.
/// </summary>
internal class CodedSetting : ElementBase
        {
           public string Code( )
           {
              return this.code;
        }

           public void Code( string c )
           {
              this.code = c;
        }

           public string Kind( )
           {
              return this.kind;
        }

           public void Kind( string c )
           {
              this.kind = c;
        }

           public int Level( )
           {
              return this.level;
        }

           public void Level( int c )
           {
              this.level = c;
        }

           public string Note( )
           {
              return this.note;
        }

           public void Note( string c )
           {
              this.note = c;
        }

           public int Priority( )
           {
              return this.priority;
        }

           public void Priority( int c )
           {
              this.priority = c;
        }

           /// <summary>
           /// Base first, then the five fields; the key order matches WriteTo.
           /// </summary>
           internal override void ReadFrom( com.jalvanix.ixritec.appcom.common.framework.IGetData c )
           {
             base.ReadFrom(c);
          
             this.Code(c.GetStringValue(Core2.ResourceKeys.azuz()));
          
             this.Kind(c.GetStringValue(Core2.ResourceKeys.azvs()));
          
             this.Level(c.GetIntValue(Core2.ResourceKeys.azvu()));
          
             this.Note(c.GetStringValue(Core2.ResourceKeys.azvt()));
          
             this.Priority(c.GetIntValue(Core2.ResourceKeys.azva()));
          }

           /// <summary>
           /// Fields through their getters, base last.
           /// </summary>
           internal override void WriteTo( com.jalvanix.ixritec.appcom.common.framework.ISetData c )
           {
          
             c.SetValue(Core2.ResourceKeys.azuz(), this.Code());
          
             c.SetValue(Core2.ResourceKeys.azvs(), this.Kind());
          
             c.SetValue(Core2.ResourceKeys.azvu(), this.Level());
          
             c.SetValue(Core2.ResourceKeys.azvt(), this.Note());
          
             c.SetValue(Core2.ResourceKeys.azva(), this.Priority());
          
             base.WriteTo(c);
          }

           /// <summary>
           /// Each setter touches a separate field, so their order among themselves does not
           /// matter; only base setup must come first for these values to stand.
           /// </summary>
           internal override void SetupForPrint( QuanoTec.Print.PrintCreateContext c )
           {
             base.SetupForPrint(c);
             this.Priority( 0 );
             this.Code( Core2.ResourceKeys.ahpr( ) );
             this.Note( Core2.ResourceKeys.azvp( ) );
             this.Kind( Core2.ResourceKeys.aktn( ) );
             this.Level( 1 );
          }

           private string code;

           private string kind;

           private int level;

           private string note;

           private int priority;
}
}
namespace App.Layouts
{
/// <summary>
/// Heading, subheading, footer and rows, plus two IntNodes kept as nested records under ajwr and
/// ajxh. Footer and Rows use the same key names as ReportSection's Footer and Rows.
/// </summary>
internal class HeaderBlock : NodeBase
        {
           public string Heading( )
           {
              return this.heading;
        }

           public void Heading( string c )
           {
              this.heading = c;
        }

           public string Subheading( )
           {
              return this.subheading;
        }

           public void Subheading( string c )
           {
              this.subheading = c;
        }

           public string Footer( )
           {
              return this.footer;
        }

           public void Footer( string c )
           {
              this.footer = c;
        }

           public int Rows( )
           {
              return this.rows;
        }

           public void Rows( int c )
           {
              this.rows = c;
        }

           /// <summary>
           /// Each node's sub-record is fetched with GetIGetDataValue and read into the existing
           /// node; the nodes are reused, not recreated.
           /// </summary>
           internal override void ReadFrom( com.jalvanix.ixritec.appcom.common.framework.IGetData c )
           {
             base.ReadFrom(c);
          
             com.jalvanix.ixritec.appcom.common.framework.IGetData e = c.GetIGetDataValue(Core2.ResourceKeys.ajwr());
          
             this.PrimaryNode.ReadFrom(e);
          
             com.jalvanix.ixritec.appcom.common.framework.IGetData i = c.GetIGetDataValue(Core2.ResourceKeys.ajxh());
          
             this.SecondaryNode.ReadFrom(i);
          
             this.Heading(c.GetStringValue(Core2.ResourceKeys.aiqz()));
          
             this.Subheading(c.GetStringValue(Core2.ResourceKeys.ajdy()));
          
             this.Footer(c.GetStringValue(Core2.ResourceKeys.ajwu()));
          
             this.Rows(c.GetIntValue(Core2.ResourceKeys.akej()));
          }

           /// <summary>
           /// Each node is written into a new sub-record that is then stored under its key. The
           /// node's azux value stays inside that sub-record and never reaches this record.
           /// </summary>
           internal override void WriteTo( com.jalvanix.ixritec.appcom.common.framework.ISetData c )
           {
          
             com.jalvanix.ixritec.appcom.common.framework.ISetData e = c.CreateISetData();
          
             this.PrimaryNode.WriteTo(e);
             c.SetValue(Core2.ResourceKeys.ajwr(), e);
          
             com.jalvanix.ixritec.appcom.common.framework.ISetData i = c.CreateISetData();
          
             this.SecondaryNode.WriteTo(i);
             c.SetValue(Core2.ResourceKeys.ajxh(), i);
          
             c.SetValue(Core2.ResourceKeys.aiqz(), this.Heading());
          
             c.SetValue(Core2.ResourceKeys.ajdy(), this.Subheading());
          
             c.SetValue(Core2.ResourceKeys.ajwu(), this.Footer());
          
             c.SetValue(Core2.ResourceKeys.akej(), this.Rows());
          
             base.WriteTo(c);
          }

           /// <summary>
           /// Base setup, then both nodes (which sets each Value to -1), then the strings, all from
           /// ahpr, and Rows to 50.
           /// </summary>
           internal override void SetupForPrint( QuanoTec.Print.PrintCreateContext c )
           {
             base.SetupForPrint(c);
          
             this.PrimaryNode.SetupForPrint(c);
          
             this.SecondaryNode.SetupForPrint(c);
          
             this.Heading(Core2.ResourceKeys.ahpr());
          
             this.Footer(Core2.ResourceKeys.ahpr());
          
             this.Subheading(Core2.ResourceKeys.ahpr());
          
             this.Rows(50);
          }

           private string heading;

           private string subheading;

           private string footer;

           private int rows;

           /// <summary>
           /// Created with the block; PrintJobSettings builds a new block for each section it
           /// reads, so these nodes are never shared between sections.
           /// </summary>
           public IntNode PrimaryNode = new IntNode();

           public IntNode SecondaryNode = new IntNode();
        }
}
namespace CodeGen.Pages
{
//一个模板含有多个区域打印
internal class PrintJobSettings : ElementBase
       {
           /// <summary>
           /// Stored under azva, set to 0 by SetupForPrint.
           /// </summary>
           public int Revision( )
           {
              return this.revision;
        }

           public void Revision( int c )
           {
              this.revision = c;
        }

           public string Title( )
           {
              return this.title;
        }

           public void Title( string c )
           {
              this.title = c;
        }

           public bool ShowHeader( )
           {
              return this.showHeader;
        }

           public void ShowHeader( bool c )
           {
              this.showHeader = c;
        }

           public bool ShowFooter( )
           {
              return this.showFooter;
        }

           public void ShowFooter( bool c )
           {
              this.showFooter = c;
        }

           public int Copies( )
           {
              return this.copies;
        }

           public void Copies( int c )
           {
              this.copies = c;
        }

           public int Margin( )
           {
              return this.margin;
        }

           public void Margin( int c )
           {
              this.margin = c;
        }

           public int Spacing( )
           {
              return this.spacing;
        }

           public void Spacing( int c )
           {
              this.spacing = c;
        }

           /// <summary>
           /// Base, then Cell, Texts and Flags from the same record, then Revision, then the two
           /// nodes from sub-records under ajwr and ajxh (the same keys HeaderBlock uses), then the
           /// scalars, and last the section list under azuj.
           /// </summary>
           internal override void ReadFrom( com.jalvanix.ixritec.appcom.common.framework.IGetData c )
           {
             base.ReadFrom(c);
          
             this.Cell.ReadFrom(c);
          
             this.Texts.ReadFrom(c);
          
             this.Flags.ReadFrom(c);
          
             this.Revision(c.GetIntValue(Core2.ResourceKeys.azva()));
          
             com.jalvanix.ixritec.appcom.common.framework.IGetData e = c.GetIGetDataValue(Core2.ResourceKeys.ajwr());
          
             this.PrimaryNode.ReadFrom(e);
          
             com.jalvanix.ixritec.appcom.common.framework.IGetData i = c.GetIGetDataValue(Core2.ResourceKeys.ajxh());
          
             this.SecondaryNode.ReadFrom(i);
          
             this.Title(c.GetStringValue(Core2.ResourceKeys.azus()));
          
             this.ShowHeader(c.GetBoolValue(Core2.ResourceKeys.azut()));
          
             this.ShowFooter(c.GetBoolValue(Core2.ResourceKeys.azuu()));
          
             this.Copies(c.GetIntValue(Core2.ResourceKeys.azuv()));
          
             this.Margin(c.GetIntValue(Core2.ResourceKeys.azuw()));
          
             // Spacing is kept under azux, the key IntNode uses for its value; the nodes live in
             // sub-records, so the two values stay apart.
             this.Spacing(c.GetIntValue(Core2.ResourceKeys.azux()));
          
             System.Collections.Generic.List<com.jalvanix.ixritec.appcom.common.framework.IGetData> p = c.GetIGetDataListValue(Core2.ResourceKeys.azuj());
          
             // The list is replaced, so sections read before are dropped.
             this.Sections = new System.Collections.Generic.List<App.Layouts.HeaderBlock>();
          
             foreach (com.jalvanix.ixritec.appcom.common.framework.IGetData n in p)
            {
                // Sections are created directly rather than through the register, so each entry is
                // a HeaderBlock.
                App.Layouts.HeaderBlock o = new App.Layouts.HeaderBlock();
                o.ReadFrom(n);
                this.Sections.Add(o);
            }
          }

           /// <summary>
           /// Same order as ReadFrom except that the base is written last.
           /// </summary>
           internal override void WriteTo( com.jalvanix.ixritec.appcom.common.framework.ISetData c )
           {
          
             this.Cell.WriteTo(c);
          
             this.Texts.WriteTo(c);
          
             this.Flags.WriteTo(c);
          
             c.SetValue(Core2.ResourceKeys.azva(), this.Revision());
          
             com.jalvanix.ixritec.appcom.common.framework.ISetData e = c.CreateISetData();
          
             this.PrimaryNode.WriteTo(e);
             c.SetValue(Core2.ResourceKeys.ajwr(), e);
          
             com.jalvanix.ixritec.appcom.common.framework.ISetData i = c.CreateISetData();
          
             this.SecondaryNode.WriteTo(i);
             c.SetValue(Core2.ResourceKeys.ajxh(), i);
          
             c.SetValue(Core2.ResourceKeys.azus(), this.Title());
          
             c.SetValue(Core2.ResourceKeys.azut(), this.ShowHeader());
          
             c.SetValue(Core2.ResourceKeys.azuu(), this.ShowFooter());
          
             c.SetValue(Core2.ResourceKeys.azuv(), this.Copies());
          
             c.SetValue(Core2.ResourceKeys.azuw(), this.Margin());
          
             c.SetValue(Core2.ResourceKeys.azux(), this.Spacing());
          
             // Sections are written in list order, so reading the record back restores that order.
             System.Collections.Generic.List<com.jalvanix.ixritec.appcom.common.framework.ISetData> l = new System.Collections.Generic.List<com.jalvanix.ixritec.appcom.common.framework.ISetData>();
          
             foreach (App.Layouts.HeaderBlock p in this.Sections)
            {
                com.jalvanix.ixritec.appcom.common.framework.ISetData o = c.CreateISetData();
                p.WriteTo(o);
                l.Add(o);
            }
          
             c.SetISetListDataValue(Core2.ResourceKeys.azuj(), l);
          
             base.WriteTo(c);
          }

           /// <summary>
           /// Parts set up first, then Texts.Group is set to 1; because it follows
           /// Texts.SetupForPrint, that setup cannot overwrite it. Revision goes to 0, Copies,
           /// Margin and Spacing to -1, the footer on and the header off.
           /// </summary>
           internal override void SetupForPrint( QuanoTec.Print.PrintCreateContext c )
           {
             base.SetupForPrint(c);
          
             this.Cell.SetupForPrint(c);
          
             this.Texts.SetupForPrint(c);
          
             this.Flags.SetupForPrint(c);
          
             this.Texts.Group = 1;
          
             this.Revision( 0 );
          
             // Each node's setup sets its Value to -1.
             this.PrimaryNode.SetupForPrint(c);
          
             this.SecondaryNode.SetupForPrint(c);
          
             this.Title(Core2.ResourceKeys.ahpr());
          
             this.ShowFooter(true);
          
             this.ShowHeader(false);
          
             this.Copies( -1 );
          
             this.Margin( -1 );
          
             this.Spacing( -1 );
          }

           /// <summary>
           /// The register builds the element named by PrintJobSettingsKey; the as cast returns
           /// null if the result is null or of another type.
           /// </summary>
           public static PrintJobSettings GetInstance( )
           {
              return QuanoTec.Print.PrintModelRegister.instance.CreateElement(KeyTable.PrintJobSettingsKey) as PrintJobSettings;
        }

           /// <summary>
           /// Sets Margin to 3 and sets the primary node's cell to alignment 2, italic, with the
           /// caption from awce. It does not run SetupForPrint itself; since that sets Margin to
           /// -1, running it after this would undo the margin of 3.
           /// </summary>
           internal void ConfigureDefaults( QuanoTec.Print.PrintCreateContext c )
           {
             this.Margin( 3 );
          
             this.PrimaryNode.Cell.Alignment = 2;
          
             this.PrimaryNode.Cell.Italic = true;
          
             this.PrimaryNode.Cell.Caption = Core2.ResourceKeys.awce();
          }

           private int revision;

           private string title;

           private bool showHeader;

           private bool showFooter;

           private int copies;

           private int margin;

           private int spacing;

           /// <summary>
           /// Like IntNode's parts, these three read and write directly into this element's own
           /// record.
           /// </summary>
           public TableCellElement Cell = new TableCellElement();

           public ToggleElement Texts = new ToggleElement();

           public CaptionElement Flags = new CaptionElement();

           public IntNode PrimaryNode = new IntNode();

           public IntNode SecondaryNode = new IntNode();

           /// <summary>
           /// Replaced in ReadFrom; each entry is written as its own sub-record.
           /// </summary>
           public System.Collections.Generic.List<App.Layouts.HeaderBlock> Sections = new System.Collections.Generic.List<App.Layouts.HeaderBlock>();
}
}
