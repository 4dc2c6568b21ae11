/*
 * Declares the setters of a command-button designer. Each setter takes plain strings for font,
 * width, colours, CSS classes, text, the disabled state or a single option, so how each string is
 * parsed is left to the implementing class.
 */
using System.Reflection;

using QuanoTec.Sys.Core;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Framework;





namespace QuanoTec.Module.DesignerModule
{
    public interface ICmdbuttonDesigner
    {

        void setfontInfo(string pfontname, string pfontclass, string pfontunicode, string pfontcolor);
        void setWidthInfo(string pwtype, string pawidth, string pmwidth);
        void setColorInfo(string pbgcolor, string pbdcolor, string ptcolor);
        void setClassInfo(string pcls, string pbcls, string picls, string ptcls);
        void setText(string ptext);
        void setDisabled(string pdisabled);
        void setDdtype(string pddtype);
        void setEffect(string peffect);
        void setItype(string pitype);
      
    }
}
