/*
 * Registers the library's script-visible objects with an IGlobal host. After the base
 * registrations, each class or constructor object is created with the same IGlobal and stored
 * through SetInstance under a name constant taken from that class. The member holding the name
 * varies by class (TypeName, ClassName, ConstName or FunctionName).
 */
using DallaRen;
using DallaRen.Native;


namespace TalreLio
{
    public class TalreLioRegister : global::DallaRen.Native.LibRegister
    {

        internal override void RegisterInstances(IGlobal zu)
        {
            // Base instances are registered before any of this library's objects, and every object
            // below receives the same zu instance.
            base.RegisterBaseInstances(zu);
            zu.SetInstance(App.Caching.HashScriptClass.TypeName, new App.Caching.HashScriptClass(zu));
            zu.SetInstance(Constructors.StringConstructor.ClassName, new Constructors.StringConstructor(zu));
            zu.SetInstance(Constructors.ByteArrayConstructor.TypeName, new Constructors.ByteArrayConstructor(zu));
            zu.SetInstance(Constructors.JsonObjectConstructor.ClassName, new Constructors.JsonObjectConstructor(zu));
            zu.SetInstance(Constructors.XmlHelperConstructor.ClassName, new Constructors.XmlHelperConstructor(zu));
            zu.SetInstance(Constructors.HtmlScriptObject.ClassName, new Constructors.HtmlScriptObject(zu));
            zu.SetInstance(App.Caching.HashListClass.ClassName, new App.Caching.HashListClass(zu));
            zu.SetInstance(App.Caching.StringListClass.ClassName, new App.Caching.StringListClass(zu));
            zu.SetInstance(App.Caching.ObjectListClass.ClassName, new App.Caching.ObjectListClass(zu));
            zu.SetInstance(Constructors.HttpScriptConstructor.ClassName, new Constructors.HttpScriptConstructor(zu));
            // Two math objects are registered, MathConstructor2 under its ConstName and
            // MathConstructor under its ClassName, each with its own key. ByteArrayConstructor and
            // ByteArrayConstructor2 are likewise registered separately.
            zu.SetInstance(Constructors.MathConstructor2.ConstName, new Constructors.MathConstructor2(zu));
            zu.SetInstance(Constructors.ResultRecordConstructor.ClassName, new Constructors.ResultRecordConstructor(zu));
            zu.SetInstance(Constructors.MathConstructor.ClassName, new Constructors.MathConstructor(zu));
            zu.SetInstance(Constructors.CryptoConstructor.ClassName, new Constructors.CryptoConstructor(zu));
            zu.SetInstance(Constructors.FileSystemConstructor.FunctionName, new Constructors.FileSystemConstructor(zu));
            zu.SetInstance(Constructors.ByteArrayConstructor2.ClassName, new Constructors.ByteArrayConstructor2(zu));
            zu.SetInstance(Constructors.ObjectConstructor.ConstName, new Constructors.ObjectConstructor(zu));
        }
    }
}
