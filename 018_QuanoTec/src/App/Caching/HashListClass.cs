/*
 * Exposes a hash-list type to scripts. The constructor installs a prototype, and Initialize then
 * adds named methods to it, each backed by a handler plus MemberNote metadata that describes its
 * parameters. A script call reaches a handler as a receiver and an argument array. The handler
 * casts the receiver to HashListObject, converts arguments to strings, ints or longs, and calls
 * the receiver's native ZmHashList. Search results are new native lists, which WrapListIn hands
 * back to scripts by finding the constructor registered under ClassName and wrapping the list with
 * its prototype and global.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Text; using com.jalvanix.ixritec.appcom.common.framework; using DallaRen.Native; using DallaRen.Expressions;
using App.Literals;
using App.Scripting;
using App.Wrappers;
using Bindings;
using Core2;

namespace App.Caching;

internal class HashListClass : ListConstructor
{
    /// <summary>
    /// Builds the documentation entry for the type; Name and Type both use ClassName, the same key
    /// WrapListIn passes to GetInstance.
    /// </summary>
    internal override ClassNote GetClassNote()
    {
        var cn = new ClassNote
        {
            Name = ClassName,
            Type = ClassName
        };

        cn.SetTypePackageFramework();
        cn.Note = ResourceKeys.bztm();
        return cn;
    }



    /// <summary>
    /// Names the function from the same resource key as ClassName and installs a prototype created
    /// by the runtime's object class; the prototype property is read-only, hidden from enumeration
    /// and undeletable, so scripts cannot replace it.
    /// </summary>
    internal HashListClass(IGlobal rt) : base(rt)
    {
        this.SetFunctionName(ResourceKeys.ajaw());
        this.DefineProperty(JsFunction.PrototypeKey, rt.ObjectClass.CreatePrototype(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
    }


    internal override void Initialize(IGlobal rt)
    {
        base.Initialize(rt);

        var jsObject = this.GetPrototype();

        // The GetLength handler registered here joins another hash list into the receiver; its
        // four parameter entries are in the order the handler reads args[0] to args[3].
        jsObject.DefineNamedProperty(ResourceKeys.bkqp(),
            rt.FunctionClass.New<JsDictionaryObject>(this.GetLength),
            new MemberNote
            {
                Type =  ResourceKeys.ahxr(),
                Note = ResourceKeys.bztn(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote
                    {
                        Name = ResourceKeys.aknj(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bzto()
                    },
                    new ()
                    {
                        Name = ResourceKeys.bztp(),
                        Type = ResourceKeys.ajaw(),
                        Note = ResourceKeys.bztq()
                    },
                    new ()
                    {
                        Name = ResourceKeys.bztr(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bzts()
                    },
                    new ()
                    {
                        Name = ResourceKeys.bxia(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bztt()
                    },
                }
            }, PropertyAttributes.DontEnum);

        // FindEntry's three string parameters map to args[0], args[1] and args[2]: path, hash path
        // and sort type.
        jsObject.DefineNamedProperty(ResourceKeys.bkrq(),
            rt.FunctionClass.New<JsDictionaryObject>(this.FindEntry),
            new MemberNote
            {
                Type =  ResourceKeys.ahxr(),
                Note = ResourceKeys.bztu(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote()
                    {
                        Name = ResourceKeys.bztv(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bzto()
                    },
                    new ()
                    {
                        Name = ResourceKeys.axeu(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bzts()
                    },
                    new ()
                    {
                        Name = ResourceKeys.bztw(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bztt()
                    },
                }}, PropertyAttributes.DontEnum);

        // The value parameter has a different declared type from the path because SetValue unwraps
        // hashes, hash lists and other script values before storing them.
        jsObject.DefineNamedProperty(ResourceKeys.bkri(),
            rt.FunctionClass.New<JsDictionaryObject>(this.SetValue),
            new MemberNote
            {
                Type =  ResourceKeys.ahxr(),
                Note = ResourceKeys.bztx(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote()
                    {
                        Name = ResourceKeys.aknj(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bzty()
                    },
                    new ()
                    {
                        Name = ResourceKeys.akni(),
                        Type = ResourceKeys.ajaf(),
                        Note = ResourceKeys.bztz()
                    },
                }}, PropertyAttributes.DontEnum);
        // A second name bound to the same SetValue handler with identical metadata, so scripts can
        // call either name with the same effect.
        jsObject.DefineNamedProperty(ResourceKeys.bzua(),
            rt.FunctionClass.New<JsDictionaryObject>(this.SetValue),
            new MemberNote
            {
                Type =  ResourceKeys.ahxr(),
                Note = ResourceKeys.bztx(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote()
                    {
                        Name = ResourceKeys.aknj(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bzty()
                    },
                    new ()
                    {
                        Name = ResourceKeys.akni(),
                        Type = ResourceKeys.ajaf(),
                        Note = ResourceKeys.bztz()
                    },
                }}, PropertyAttributes.DontEnum);

        // Clear takes no parameters; unlike the other entries, its note also sets Name and a
        // ReturnNote.
        jsObject.DefineNamedProperty(ResourceKeys.bztf(), rt.FunctionClass.New<JsDictionaryObject>(this.Clear),
            new()
            {
              Name =  ResourceKeys.bztf(),
              Type = ResourceKeys.ahxr(),
              Note = ResourceKeys.bzub(),
              Parameters = new List<ParameterNote>(),
              ReturnNote = ResourceKeys.ahpr()
            }, PropertyAttributes.DontEnum);

        // The three typed find methods share metadata from GenerateFindMemberNote, which varies
        // only the declared value type and the wording inserted into the notes; each handler
        // converts args[1] to the matching native type before searching.
        jsObject.DefineNamedProperty(ResourceKeys.bzuc(),
            rt.FunctionClass.New<JsDictionaryObject>(this.FindByLongValue),
            this.GenerateFindMemberNote(ResourceKeys.ajbt(), ResourceKeys.alkd()),PropertyAttributes.DontEnum);

        jsObject.DefineNamedProperty(ResourceKeys.bzud(),
            rt.FunctionClass.New<JsDictionaryObject>(this.FindByIntValue),
            this.GenerateFindMemberNote(ResourceKeys.ajad(), ResourceKeys.alke()),PropertyAttributes.DontEnum);

        jsObject.DefineNamedProperty(ResourceKeys.aqis(),
            rt.FunctionClass.New<JsDictionaryObject>(this.FindByStringValue),
            this.GenerateFindMemberNote(ResourceKeys.aipx(), ResourceKeys.alka()),PropertyAttributes.DontEnum);

        // The contains search reuses the string-find metadata and then replaces only the top-level
        // Note, so its parameter notes stay those of the string search.
        var findByContainsValueMemberNote =
            this.GenerateFindMemberNote(ResourceKeys.aipx(), ResourceKeys.alka());
        findByContainsValueMemberNote.Note = ResourceKeys.bzue();
        jsObject.DefineNamedProperty(ResourceKeys.bqec(),
            rt.FunctionClass.New<JsDictionaryObject>(this.FindByContainsValue),
            findByContainsValueMemberNote, PropertyAttributes.DontEnum);
    }


    /// <summary>
    /// Builds find metadata whose return type is the ClassName key, since each find returns a new
    /// hash list; the method note wraps valueNote in a fixed prefix and suffix, and a null
    /// valueType falls back to a default type key.
    /// </summary>
    private MemberNote GenerateFindMemberNote(string valueType, string valueNote)
    {
        return new MemberNote
        {
            Type = ResourceKeys.ajaw(),
            Note = ResourceKeys.bzuf() + valueNote + ResourceKeys.bzug(),
            Parameters = new List<ParameterNote>
            {
                new ParameterNote{
                    Name = ResourceKeys.aknj(),
                    Type = ResourceKeys.aipx(),
                    Note = ResourceKeys.bzuh()
                },
                new ParameterNote{
                    Name = ResourceKeys.akni(),
                    Type = valueType ?? ResourceKeys.ahpr(),
                    Note = ResourceKeys.ajxl() + valueNote + ResourceKeys.bzui()
                },
            }
        };
    }

    /// <summary>
    /// Takes args[0] as the path and args[1] as the text to look for, both converted with AsString,
    /// and wraps the ZmHashList that the native search returns.
    /// </summary>
    private JsInstance FindByContainsValue(JsDictionaryObject _, JsInstance[] args)
    {
        // The receiver arrives untyped; the as cast yields null for any receiver that is not a
        // HashListObject.
        var self = _ as HashListObject;
        var path = args[0].AsString();
        var hashValue = args[1].AsString();
        return WrapListIn(this.Global, self.HashList().FindByContainsValue(path, hashValue));


    }

    private JsInstance FindByStringValue(JsDictionaryObject _, JsInstance[] args)
    {
        var self = _ as HashListObject;
        var path = args[0].AsString();
        var hashValue = args[1].AsString();
        return WrapListIn(this.Global, self.HashList().FindByStringValue(path, hashValue));


    }

    /// <summary>
    /// Same shape as the string search, but args[1] is converted with AsInt and passed to the
    /// int-valued native search.
    /// </summary>
    private JsInstance FindByIntValue(JsDictionaryObject _, JsInstance[] args)
    {
        var self = _ as HashListObject;
        var path = args[0].AsString();
        var hashValue = args[1].AsInt();
        return WrapListIn(this.Global, self.HashList().FindByIntValue(path, hashValue));


    }

    /// <summary>
    /// Long variant: args[1] is converted with AsLong before the long-valued native search.
    /// </summary>
    private JsInstance FindByLongValue(JsDictionaryObject _, JsInstance[] args)
    {
        var self = _ as HashListObject;
        var path = args[0].AsString();
        var hashValue = args[1].AsLong();
        return WrapListIn(this.Global, self.HashList().FindByLongValue(path, hashValue));
    }

    /// <summary>
    /// Sets one value under path on every hash in the receiver, since AddValue calls SetFieldOnAll.
    /// The value is unwrapped so native hashes and lists are stored rather than their script
    /// wrappers. It returns the constructor object, not the receiver.
    /// </summary>
    internal virtual JsInstance SetValue(JsDictionaryObject _, JsInstance[] args)
    {
        var self = _ as HashListObject;
        // ToString on the native value means a non-string path is accepted in its text form.
        var path = args[0].NativeValue().ToString();
        var value = UnwrapValue(args[1]);
        self.AddValue(path, value);
        return this;
    }

    /// <summary>
    /// Maps a script value to what the native list stores: null stays null, a HashObject gives its
    /// hash, a HashListObject gives its ZmHashList, and any other value gives NativeValue().
    /// </summary>
    private object UnwrapValue(JsInstance value)
    {
        if (value != null)
        {
            if (value is HashObject hashObject)
            {
                return hashObject.GetHash();
            }

            if (value is HashListObject hashListObject)
            {
                return hashListObject.HashList();
            }

            return value.NativeValue();
        }

        return null;
    }

    /// <summary>
    /// Joins a second list into the receiver by key through AddEntry. It expects four arguments: a
    /// path, a HashListObject, and the append and new hash paths. args[1] is taken by as cast, so
    /// any other value leaves newList null.
    /// </summary>
    internal virtual JsInstance GetLength(JsDictionaryObject _, JsInstance[] args)
    {
        var self = _ as HashListObject;
        var path = args[0].NativeValue().ToString();
        var newList = args[1] as HashListObject;
        var appendHashPath = args[2].NativeValue().ToString();
        var newHashPath = args[3].NativeValue().ToString();

        self.AddEntry(path, newList.HashList(), appendHashPath, newHashPath);
        return this;
    }

    /// <summary>
    /// Collects nested lists from the receiver by path, hash path and sort type, all stringified,
    /// and returns them as a newly wrapped hash list.
    /// </summary>
    internal virtual JsInstance FindEntry(JsDictionaryObject _, JsInstance[] args)
    {
        var self = _ as HashListObject;
        var path = args[0].NativeValue().ToString();
        var hashPath = args[1].NativeValue().ToString();
        var sortType = args[2].NativeValue().ToString();
        var newList = self.HashList().CollectNestedLists(path, hashPath, sortType);
        return WrapListIn(this.Global, newList);
    }

    /// <summary>
    /// Empties the receiver's item collection in place through the ListObject base type and returns
    /// the constructor object.
    /// </summary>
    private JsInstance Clear(JsDictionaryObject _, JsInstance[] args)
    {
        (_ as ListObject).GetItems().Clear();

        return this;
    }


    /// <summary>
    /// Creates an empty list on this class's prototype. SetGlobal runs before returning because
    /// HashListObject.ToScriptValue reads the global back through GetGlobal when it wraps items.
    /// </summary>
    internal override HashListObject CreateList()
    {
        var instance = new HashListObject(this.GetPrototype());
        instance.SetGlobal(this.Global);
        return instance;
    }


    /// <summary>
    /// Wraps a native list returned by a search with this class's prototype and global.
    /// </summary>
    internal HashListObject WrapList(ZmHashList list)
    {
        var result = new HashListObject(list, this.GetPrototype());
        result.SetGlobal(this.Global);
        return result;
    }


    /// <summary>
    /// Script construction ignores args, types and visitor and always returns a new empty list.
    /// </summary>
    internal override JsObject Construct(JsInstance?[] args, MemType?[] types, IZmScriptVisitor visitor)
    {
        return this.CreateList();
    }

    /// <summary>
    /// Static entry for code that holds only the runtime: it looks up the instance registered under
    /// ClassName, expects it to be a HashListClass, and delegates to its WrapList so results share
    /// that prototype.
    /// </summary>
    internal static HashListObject WrapListIn(IGlobal rt, ZmHashList list)
    {
        var classObject = rt.GetInstance(ClassName) as HashListClass;

        return classObject.WrapList(list);
    }

    /// <summary>
    /// Read by GetClassNote and WrapListIn; it holds the same key as the function name set in the
    /// constructor.
    /// </summary>
    internal static string ClassName = ResourceKeys.ajaw();
}
