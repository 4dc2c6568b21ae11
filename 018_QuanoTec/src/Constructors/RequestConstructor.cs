/*
 * Exposes an incoming web request to scripts as an object whose methods forward to the request
 * held by a RequestWrapper, or to the wrapper itself. The constructor creates one locked
 * prototype, and Initialize attaches the script-visible methods to it. Each method is a DontEnum
 * function bound to a handler below, and most also carry a MemberNote. CreateFor and CreateWrapper
 * pair a live request with that prototype. When a script calls a method, the handler receives the
 * wrapper as target and the call arguments as args. It casts target to RequestWrapper, converts
 * the args, calls the request or wrapper, and returns either a wrapped result or this constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bindings;
using App.Scripting;
using App.Caching;
using Annotations;
using QuanoTec.Toolkit;
using App.Literals;
using QuanoTec.Toolkit.TalreLio.common.framework;
using App.Wrappers;
using Containers;
using Core2;
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
using com.jalvanix.ixritec.appcom.common.framework;

namespace Constructors
{
    /// <summary>
    /// The handlers are instance methods of the constructor, not of the wrapper, so the object a
    /// script called on arrives as target. Results are built through Global's StringClass,
    /// BooleanClass and NumberClass, or through the list, pager and hash wrap helpers. Most
    /// handlers are internal virtual, and delegates to virtual methods dispatch to the most-derived
    /// override, so a subclass that overrides a handler changes what the matching script name runs.
    /// </summary>
    internal class RequestConstructor : JsConstructor
    {
        /// <summary>
        /// Read from ResourceKeys when the type is first initialized and used in three places: the
        /// function name set in the constructor, both Name and Type in GetClassNote, and the key
        /// CreateFor looks up in the global. The field is static and not readonly, so every
        /// constructor instance and every CreateFor call share one value.
        /// </summary>
        internal static string ClassName = ResourceKeys.RequestClassName();

        /// <summary>
        /// Builds the descriptive note for the class from ClassName and ResourceKeys text. A new
        /// ClassNote is allocated on each call, so a caller that edits the returned note does not
        /// affect the next one.
        /// </summary>
        internal override ClassNote GetClassNote()
        {
            ClassNote note = new ClassNote { Name = ClassName, Type = ClassName };
            note.SetTypePackageFramework();
            note.Note = ResourceKeys.RequestClassNote();
            return note;
        }

        /// <summary>
        /// The constructor only names the function and creates the prototype; no methods exist on
        /// it yet. Initialize fills the prototype later through GetPrototype, so Initialize has to
        /// run after this constructor has finished.
        /// </summary>
        internal RequestConstructor(IGlobal c) : base(c)
        {
            SetFunctionName(ClassName);
            // The prototype is a plain object created once per constructor and is marked ReadOnly,
            // DontEnum and DontDelete, so scripts cannot swap or remove it. Every RequestWrapper
            // built by CreateRequest or CreateWrapper takes this same object through
            // GetPrototype(), so all members defined in Initialize are shared by every request
            // instance.
            DefineProperty(JsFunction.PrototypeKey, c.ObjectClass.New(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        /// <summary>
        /// Registers the script methods on the shared prototype. Each DefineNamedProperty call
        /// pairs a script name from ResourceKeys with a function that c.FunctionClass.New builds
        /// around one handler delegate. Some calls add a MemberNote giving the type, parameters and
        /// return text. Every call passes DontEnum, so the methods stay out of property enumeration
        /// on request objects.
        /// </summary>
        internal override void Initialize(IGlobal c)
        {
            // This is the object the constructor stored under PrototypeKey. Members added to it
            // here are seen by every wrapper that CreateRequest or CreateWrapper builds with the
            // same prototype.
            JsObject prototype = GetPrototype();

            // WriteResponseText reads only args[0] and converts it with NativeValue().ToString()
            // before writing it as text. Any extra arguments a script passes are not read.
            prototype.DefineNamedProperty(ResourceKeys.WriteTextName(), c.FunctionClass.New<JsDictionaryObject>(WriteResponseText), new MemberNote
            {
                Type = ResourceKeys.VoidTypeName(),
                Note = ResourceKeys.WriteTextNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.TextParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.ContentNote() }
                },
                ReturnNote = ResourceKeys.NoneReturnNote()
            }, PropertyAttributes.DontEnum);

            // The JSON writer does no serialization in this class. It passes
            // args[0].NativeValue().ToString() straight to ResponseWriteJson, so whatever string
            // form the script value has is what that method receives.
            prototype.DefineNamedProperty(ResourceKeys.WriteJsonName(), c.FunctionClass.New<JsDictionaryObject>(WriteResponseJson), new MemberNote
            {
                Type = ResourceKeys.VoidTypeName(),
                Note = ResourceKeys.WriteJsonNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.JsonParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.ContentNote() }
                },
                ReturnNote = ResourceKeys.NoneReturnNote()
            }, PropertyAttributes.DontEnum);

            // Registered without a MemberNote. ReturnHash expects a HashObject in args[0] and
            // answers through the wrapper's RespondWithHash.
            prototype.DefineNamedProperty(ResourceKeys.ReturnHashName(), c.FunctionClass.New<JsDictionaryObject>(ReturnHash), PropertyAttributes.DontEnum);

            // The string, number and bool query readers that follow each take one key from
            // args[0]. They read through the wrapper, not through the request directly, using
            // ReadQueryString, ReadQueryInt and HasOperator respectively.
            prototype.DefineNamedProperty(ResourceKeys.RequestStringName(), c.FunctionClass.New<JsDictionaryObject>(GetRequestString), new MemberNote
            {
                Type = ResourceKeys.StringTypeName(),
                Note = ResourceKeys.RequestStringNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.KeyParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.QueryKeyNote() }
                },
                ReturnNote = ResourceKeys.RequestStringReturn()
            }, PropertyAttributes.DontEnum);

            // The number is the int returned by ReadQueryInt, wrapped with NumberClass. A script
            // therefore sees a whole number here, not a parsed floating value.
            prototype.DefineNamedProperty(ResourceKeys.RequestNumberName(), c.FunctionClass.New<JsDictionaryObject>(GetRequestNumber), new MemberNote
            {
                Type = ResourceKeys.IntTypeName(),
                Note = ResourceKeys.RequestNumberNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.KeyParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.QueryKeyNote() }
                },
                ReturnNote = ResourceKeys.RequestNumberReturn()
            }, PropertyAttributes.DontEnum);

            // The boolean comes from the wrapper's HasOperator called with the key. This class
            // does not parse the query value itself.
            prototype.DefineNamedProperty(ResourceKeys.RequestBoolName(), c.FunctionClass.New<JsDictionaryObject>(GetRequestBool), new MemberNote
            {
                Type = ResourceKeys.BoolTypeName(),
                Note = ResourceKeys.RequestBoolNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.KeyParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.QueryKeyNote() }
                },
                ReturnNote = ResourceKeys.RequestBoolReturn()
            }, PropertyAttributes.DontEnum);

            // PostText and the PostBody entry that follows are two script names for the same
            // GetPostText handler, differing only in note and return text. A change to GetPostText
            // changes both names.
            prototype.DefineNamedProperty(ResourceKeys.PostTextName(), c.FunctionClass.New<JsDictionaryObject>(GetPostText), new MemberNote
            {
                Type = ResourceKeys.StringTypeName(),
                Note = ResourceKeys.PostTextNote(),
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.PostTextReturn()
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.PostBodyName(), c.FunctionClass.New<JsDictionaryObject>(GetPostText), new MemberNote
            {
                Type = ResourceKeys.StringTypeName(),
                Note = ResourceKeys.PostBodyNote(),
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.PostBodyReturn()
            }, PropertyAttributes.DontEnum);

            // Returns the posted data as a script hash. ToScriptHash finds the wrapping class by
            // name in the global.
            prototype.DefineNamedProperty(ResourceKeys.PostHashName(), c.FunctionClass.New<JsDictionaryObject>(ToScriptHash), new MemberNote
            {
                Type = ResourceKeys.HashTypeName(),
                TypePackage = ResourceKeys.FrameworkPackageName(),
                Note = ResourceKeys.PostHashFunctionNote(),
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.PostHashReturn()
            }, PropertyAttributes.DontEnum);

            // Hash-list form of the posted data, wrapped through HashListClass. The note names the
            // same framework package as the hash form.
            prototype.DefineNamedProperty(ResourceKeys.PostHashListName(), c.FunctionClass.New<JsDictionaryObject>(ToScriptHashList), new MemberNote
            {
                Type = ResourceKeys.HashListTypeName(),
                TypePackage = ResourceKeys.FrameworkPackageName(),
                Note = ResourceKeys.PostHashListNote(),
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.PostHashListReturn()
            }, PropertyAttributes.DontEnum);

            // GetUploadInfos is private, so a subclass cannot override it. The delegate created
            // here still lets scripts call it.
            prototype.DefineNamedProperty(ResourceKeys.UploadInfosName(), c.FunctionClass.New<JsDictionaryObject>(GetUploadInfos), new MemberNote
            {
                Type = ResourceKeys.HashListTypeName(),
                TypePackage = ResourceKeys.FrameworkPackageName(),
                Note = ResourceKeys.UploadInfosNote(),
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.UploadInfosReturn()
            }, PropertyAttributes.DontEnum);

            // ResponseFile converts its three arguments with ToText and hands them to
            // ResponseFilePath in the order the script gave them.
            prototype.DefineNamedProperty(ResourceKeys.ResponseFileName(), c.FunctionClass.New<JsDictionaryObject>(ResponseFile), new MemberNote
            {
                Type = ResourceKeys.VoidTypeName(),
                Note = ResourceKeys.ResponseFileNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.ResponseFileParam1Name(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.ResponseFileParam1Note() },
                    new ParameterNote { Name = ResourceKeys.ResponseFileParam2Name(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.ResponseFileParam2Note() },
                    new ParameterNote { Name = ResourceKeys.ResponseFileParam3Name(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.ResponseFileParam3Note() }
                },
                ReturnNote = ResourceKeys.NoneReturnNote()
            }, PropertyAttributes.DontEnum);

            // The conditions come from the wrapper's GetConditions2 and are wrapped by
            // ConditionListClass. No arguments are read.
            prototype.DefineNamedProperty(ResourceKeys.QueryConditionsName(), c.FunctionClass.New<JsDictionaryObject>(GetQueryConditions), new MemberNote
            {
                Type = ResourceKeys.ConditionListTypeName(),
                TypePackage = ResourceKeys.FrameworkPackageName(),
                Note = ResourceKeys.QueryConditionsNote(),
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.QueryConditionsReturn()
            }, PropertyAttributes.DontEnum);

            // The note documents one parameter, but SortValues converts every argument it
            // receives. A call with two names therefore passes a two-element array to GetSorters.
            prototype.DefineNamedProperty(ResourceKeys.SortersName(), c.FunctionClass.New<JsDictionaryObject>(SortValues), new MemberNote
            {
                Type = ResourceKeys.SorterListTypeName(),
                TypePackage = ResourceKeys.FrameworkPackageName(),
                Note = ResourceKeys.SortersNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.SortParamName(), Type = ResourceKeys.SortParamType(), Note = ResourceKeys.SortParamNote() }
                },
                ReturnNote = ResourceKeys.SortersReturn()
            }, PropertyAttributes.DontEnum);

            // PageData and the PagerPost entry after it share type, note and return text but use
            // different sources: GetPageData wraps GetPager2 and GetPagerPost wraps GetAllPager2.
            prototype.DefineNamedProperty(ResourceKeys.PageDataName(), c.FunctionClass.New<JsDictionaryObject>(GetPageData), new MemberNote
            {
                Type = ResourceKeys.PagerTypeName(),
                TypePackage = ResourceKeys.FrameworkPackageName(),
                Note = ResourceKeys.PagerNote(),
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.PagerReturn()
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.PagerPostName(), c.FunctionClass.New<JsDictionaryObject>(GetPagerPost), new MemberNote
            {
                Type = ResourceKeys.PagerTypeName(),
                TypePackage = ResourceKeys.FrameworkPackageName(),
                Note = ResourceKeys.PagerNote(),
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.PagerReturn()
            }, PropertyAttributes.DontEnum);

            // The registrations from here down to CookieFull carry no MemberNote. In several of
            // them the handler names differ from what their bodies do, so read the handler body to
            // see which wrapper method answers.
            prototype.DefineNamedProperty(ResourceKeys.ReturnHashListName(), c.FunctionClass.New<JsDictionaryObject>(ReturnHashList), PropertyAttributes.DontEnum);
            // FormField runs SetFormField, which reads four arguments in a fixed order: hash, hash
            // list, pager, hash.
            prototype.DefineNamedProperty(ResourceKeys.FormFieldName(), c.FunctionClass.New<JsDictionaryObject>(SetFormField), PropertyAttributes.DontEnum);
            // ParameterPair runs SetParameterPair, which takes two hash objects and passes both
            // hashes to RespondWithKeyValues.
            prototype.DefineNamedProperty(ResourceKeys.ParameterPairName(), c.FunctionClass.New<JsDictionaryObject>(SetParameterPair), PropertyAttributes.DontEnum);
            // StoredValue and the SessionValue entry below run SetStoredValue and SetSessionValue.
            // Both bodies respond OK with one or two strings rather than storing anything in this
            // class.
            prototype.DefineNamedProperty(ResourceKeys.StoredValueName(), c.FunctionClass.New<JsDictionaryObject>(SetStoredValue), PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.SessionValueName(), c.FunctionClass.New<JsDictionaryObject>(SetSessionValue), PropertyAttributes.DontEnum);
            // EnvironmentValue runs SetEnvironmentValue, which answers through RespondError in
            // both of its branches.
            prototype.DefineNamedProperty(ResourceKeys.EnvironmentValueName(), c.FunctionClass.New<JsDictionaryObject>(SetEnvironmentValue), PropertyAttributes.DontEnum);
            // CookieFull runs SetCookieFull, which calls the wrapper's ExportFile2 with the
            // request, a name, a hash list and a string hash.
            prototype.DefineNamedProperty(ResourceKeys.CookieFullName(), c.FunctionClass.New<JsDictionaryObject>(SetCookieFull), PropertyAttributes.DontEnum);

            // RequestData returns the wrapper's GetSerialNumber result as a script string and
            // reads no arguments.
            prototype.DefineNamedProperty(ResourceKeys.RequestDataName(), c.FunctionClass.New<JsDictionaryObject>(GetRequestData), new MemberNote
            {
                Type = ResourceKeys.StringTypeName(),
                Note = ResourceKeys.RequestDataNote(),
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.RequestDataReturn()
            }, PropertyAttributes.DontEnum);

            // HasSession reports the wrapper's IsCreateSaveMode flag as a script boolean.
            prototype.DefineNamedProperty(ResourceKeys.HasSessionName(), c.FunctionClass.New<JsDictionaryObject>(HasSession), new MemberNote
            {
                Type = ResourceKeys.BoolTypeName(),
                Note = ResourceKeys.HasSessionNote(),
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.HasSessionReturn()
            }, PropertyAttributes.DontEnum);

            // SetSessionString and the SetSessionStringAlt entry below are two names for the same
            // SetSessionString2 handler, so both store the value as text under the key.
            prototype.DefineNamedProperty(ResourceKeys.SetSessionStringName(), c.FunctionClass.New<JsDictionaryObject>(SetSessionString2), new MemberNote
            {
                Type = ResourceKeys.VoidTypeName(),
                Note = ResourceKeys.SetSessionStringNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.KeyParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.SessionKeyNote() },
                    new ParameterNote { Name = ResourceKeys.ValueParamName(), Type = ResourceKeys.AnyTypeName(), Note = ResourceKeys.SessionValueNote() }
                }
            }, PropertyAttributes.DontEnum);

            // The integer setter converts the value with ToInt before SetSessionInt, even though
            // its note declares the value with the any-type name.
            prototype.DefineNamedProperty(ResourceKeys.SetSessionIntName(), c.FunctionClass.New<JsDictionaryObject>(SetSessionInt2), new MemberNote
            {
                Type = ResourceKeys.VoidTypeName(),
                Note = ResourceKeys.SetSessionIntNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.KeyParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.SessionKeyNote() },
                    new ParameterNote { Name = ResourceKeys.ValueParamName(), Type = ResourceKeys.AnyTypeName(), Note = ResourceKeys.SessionValueNote() }
                }
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.SetSessionStringAltName(), c.FunctionClass.New<JsDictionaryObject>(SetSessionString2), new MemberNote
            {
                Type = ResourceKeys.VoidTypeName(),
                Note = ResourceKeys.SetSessionStringAltNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.KeyParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.SessionKeyNote() },
                    new ParameterNote { Name = ResourceKeys.ValueParamName(), Type = ResourceKeys.AnyTypeName(), Note = ResourceKeys.SessionValueNote() }
                }
            }, PropertyAttributes.DontEnum);

            // The session getters read through the wrapper's GetSessionString2 and GetSessionInt2,
            // while the setters write through the request's SetSessionString and SetSessionInt.
            prototype.DefineNamedProperty(ResourceKeys.GetSessionStringName(), c.FunctionClass.New<JsDictionaryObject>(GetSessionString), new MemberNote
            {
                Type = ResourceKeys.StringTypeName(),
                Note = ResourceKeys.GetSessionStringNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.KeyParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.SessionKeyNote() }
                },
                ReturnNote = ResourceKeys.GetSessionStringReturn()
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.GetSessionIntName(), c.FunctionClass.New<JsDictionaryObject>(GetSessionInt), new MemberNote
            {
                Type = ResourceKeys.IntTypeName(),
                Note = ResourceKeys.GetSessionIntNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.KeyParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.SessionKeyNote() }
                },
                ReturnNote = ResourceKeys.GetSessionIntReturn()
            }, PropertyAttributes.DontEnum);

            // ReadPostModel has no MemberNote. Its handler accepts either a model object or a
            // class constructor whose parent object is the model.
            prototype.DefineNamedProperty(ResourceKeys.ReadPostModelName(), c.FunctionClass.New<JsDictionaryObject>(ReadPostIntoModel), PropertyAttributes.DontEnum);

            // ClientInfo is produced by the wrapper's GetOperator2, not by the request.
            prototype.DefineNamedProperty(ResourceKeys.ClientInfoName(), c.FunctionClass.New<JsDictionaryObject>(GetClientInfo), new MemberNote
            {
                Type = ResourceKeys.StringTypeName(),
                Note = ResourceKeys.ClientInfoNote(),
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.ClientInfoReturn()
            }, PropertyAttributes.DontEnum);

            // ServerUrl and the PathAndQuery entry after it call the request's getRequestServerUrl
            // and getRequestPathAndQuery and take no arguments.
            prototype.DefineNamedProperty(ResourceKeys.ServerUrlName(), c.FunctionClass.New<JsDictionaryObject>(GetServerUrl), new MemberNote
            {
                Type = ResourceKeys.StringTypeName(),
                Note = ResourceKeys.ServerUrlNote(),
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.ServerUrlReturn()
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.PathAndQueryName(), c.FunctionClass.New<JsDictionaryObject>(GetPathAndQuery), new MemberNote
            {
                Type = ResourceKeys.StringTypeName(),
                Note = ResourceKeys.PathAndQueryNote(),
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.PathAndQueryReturn()
            }, PropertyAttributes.DontEnum);

            // The three cookie setters differ in how much they pass on: name and value, name,
            // value and domain, or those plus an integer expiry. Each goes to its own request
            // method.
            prototype.DefineNamedProperty(ResourceKeys.SetCookieDomainName(), c.FunctionClass.New<JsDictionaryObject>(SetCookieDomain), new MemberNote
            {
                Type = ResourceKeys.VoidTypeName(),
                Note = ResourceKeys.SetCookieDomainNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.CookieNameParam(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.CookieNameNote() },
                    new ParameterNote { Name = ResourceKeys.CookieValueParam(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.CookieValueNote() },
                    new ParameterNote { Name = ResourceKeys.DomainParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.DomainNote() }
                }
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.SetCookieName(), c.FunctionClass.New<JsDictionaryObject>(SetCookie), new MemberNote
            {
                Type = ResourceKeys.VoidTypeName(),
                Note = ResourceKeys.SetCookieNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.CookieNameParam(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.CookieNameNote() },
                    new ParameterNote { Name = ResourceKeys.CookieValueParam(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.CookieValueNote() }
                }
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.SetCookieExpiryName(), c.FunctionClass.New<JsDictionaryObject>(SetCookieWithExpiry), new MemberNote
            {
                Type = ResourceKeys.VoidTypeName(),
                Note = ResourceKeys.SetCookieExpiryNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.CookieNameParam(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.CookieNameNote() },
                    new ParameterNote { Name = ResourceKeys.CookieValueParam(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.CookieValueNote() },
                    new ParameterNote { Name = ResourceKeys.DomainParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.DomainNote() },
                    new ParameterNote { Name = ResourceKeys.ExpireParamName(), Type = ResourceKeys.IntTypeName(), Note = ResourceKeys.ExpireNote() }
                }
            }, PropertyAttributes.DontEnum);

            // ExpireCookie reads only the cookie name from args[0].
            prototype.DefineNamedProperty(ResourceKeys.ExpireCookieName(), c.FunctionClass.New<JsDictionaryObject>(ExpireCookie2), new MemberNote
            {
                Type = ResourceKeys.VoidTypeName(),
                Note = ResourceKeys.ExpireCookieNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.CookieNameParam(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.ExpireCookieParamNote() }
                }
            }, PropertyAttributes.DontEnum);

            // GetCookie returns the stored value as a script string. The HasCookie entry after it
            // returns ExistCookie's boolean for the same kind of name.
            prototype.DefineNamedProperty(ResourceKeys.GetCookieName(), c.FunctionClass.New<JsDictionaryObject>(GetCookie2), new MemberNote
            {
                Type = ResourceKeys.StringTypeName(),
                Note = ResourceKeys.GetCookieNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.CookieNameParam(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.CookieLookupNote() }
                },
                ReturnNote = ResourceKeys.GetCookieReturn()
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.HasCookieName(), c.FunctionClass.New<JsDictionaryObject>(HasCookie), new MemberNote
            {
                Type = ResourceKeys.BoolTypeName(),
                Note = ResourceKeys.HasCookieNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.CookieNameParam(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.CookieLookupNote() }
                },
                ReturnNote = ResourceKeys.HasCookieReturn()
            }, PropertyAttributes.DontEnum);

            // QueryOrCookie and Header share RequestKeyNote for their key parameter but call
            // different request methods, QueryOrCookie and QueryHeaderString.
            prototype.DefineNamedProperty(ResourceKeys.QueryOrCookieName(), c.FunctionClass.New<JsDictionaryObject>(GetQueryOrCookie), new MemberNote
            {
                Type = ResourceKeys.StringTypeName(),
                Note = ResourceKeys.QueryValueNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.KeyParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.RequestKeyNote() }
                },
                ReturnNote = ResourceKeys.QueryOrCookieReturn()
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.HeaderName(), c.FunctionClass.New<JsDictionaryObject>(GetHeader), new MemberNote
            {
                Type = ResourceKeys.StringTypeName(),
                Note = ResourceKeys.HeaderNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.KeyParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.RequestKeyNote() }
                },
                ReturnNote = ResourceKeys.HeaderReturn()
            }, PropertyAttributes.DontEnum);

            // QueryOrPost needs a hash as its second argument. The handler does not read the post
            // data itself; it uses whatever hash the script supplies, such as one returned by
            // PostHash.
            prototype.DefineNamedProperty(ResourceKeys.QueryOrPostName(), c.FunctionClass.New<JsDictionaryObject>(GetQueryOrPost), new MemberNote
            {
                Type = ResourceKeys.StringTypeName(),
                Note = ResourceKeys.QueryValueNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.KeyParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.RequestKeyNote() },
                    new ParameterNote { Name = ResourceKeys.PostHashParamName(), Type = ResourceKeys.HashTypeName(), Note = ResourceKeys.PostHashParamNote() }
                },
                ReturnNote = ResourceKeys.QueryOrPostReturn()
            }, PropertyAttributes.DontEnum);

            // AddHeader converts both name and value with ToText, whereas most handlers here use
            // NativeValue().ToString().
            prototype.DefineNamedProperty(ResourceKeys.AddHeaderName(), c.FunctionClass.New<JsDictionaryObject>(AddHeader2), new MemberNote
            {
                Type = ResourceKeys.VoidTypeName(),
                Note = ResourceKeys.AddHeaderNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.KeyParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.HeaderNameNote() },
                    new ParameterNote { Name = ResourceKeys.ValueParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.HeaderValueNote() }
                }
            }, PropertyAttributes.DontEnum);

            // BadRequest and the BadRequestOnFail and RejectRequest entries below run three
            // separate handlers. Each handler body makes the same single WebBadRequest call, so
            // the three names behave alike until one handler is changed or overridden.
            prototype.DefineNamedProperty(ResourceKeys.BadRequestName(), c.FunctionClass.New<JsDictionaryObject>(SendBadRequest), new MemberNote
            {
                Type = ResourceKeys.VoidTypeName(),
                Note = ResourceKeys.BadRequestNote(),
                Parameters = new List<ParameterNote>()
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.BadRequestOnFailName(), c.FunctionClass.New<JsDictionaryObject>(SendBadRequestOnFail), new MemberNote
            {
                Type = ResourceKeys.VoidTypeName(),
                Note = ResourceKeys.BadRequestOnFailNote(),
                Parameters = new List<ParameterNote>()
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.RejectRequestName(), c.FunctionClass.New<JsDictionaryObject>(RejectRequest), new MemberNote
            {
                Type = ResourceKeys.VoidTypeName(),
                Note = ResourceKeys.RejectRequestNote(),
                Parameters = new List<ParameterNote>()
            }, PropertyAttributes.DontEnum);

            // Redirect passes the URL string from args[0] to WebRedirect and returns the
            // constructor.
            prototype.DefineNamedProperty(ResourceKeys.RedirectName(), c.FunctionClass.New<JsDictionaryObject>(WebRedirect2), new MemberNote
            {
                Type = ResourceKeys.VoidTypeName(),
                Note = ResourceKeys.RedirectNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.UrlParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.UrlNote() }
                }
            }, PropertyAttributes.DontEnum);

            // IsPost wraps the request's IsPost result as a script boolean.
            prototype.DefineNamedProperty(ResourceKeys.IsPostName(), c.FunctionClass.New<JsDictionaryObject>(IsPost2), new MemberNote
            {
                Type = ResourceKeys.BoolTypeName(),
                Note = ResourceKeys.IsPostNote(),
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.IsPostReturn()
            }, PropertyAttributes.DontEnum);

            // UserIp, UserAgent, Referer and Device take no arguments. Each one wraps the string
            // result of a single request getter.
            prototype.DefineNamedProperty(ResourceKeys.UserIpName(), c.FunctionClass.New<JsDictionaryObject>(GetUserIp), new MemberNote
            {
                Type = ResourceKeys.StringTypeName(),
                Note = ResourceKeys.UserIpNote(),
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.UserIpReturn()
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.UserAgentName(), c.FunctionClass.New<JsDictionaryObject>(GetUserAgent2), new MemberNote
            {
                Type = ResourceKeys.StringTypeName(),
                Note = ResourceKeys.UserAgentNote(),
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.UserAgentReturn()
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.RefererName(), c.FunctionClass.New<JsDictionaryObject>(GetReferer2), new MemberNote
            {
                Type = ResourceKeys.StringTypeName(),
                Note = ResourceKeys.RefererNote(),
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.RefererReturn()
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.DeviceName(), c.FunctionClass.New<JsDictionaryObject>(GetDevice), new MemberNote
            {
                Type = ResourceKeys.StringTypeName(),
                Note = ResourceKeys.DeviceNote(),
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.DeviceReturn()
            }, PropertyAttributes.DontEnum);

            // IsPc is bound to GetStringValue, whose body returns the boolean from IsRequestPc
            // rather than a string.
            prototype.DefineNamedProperty(ResourceKeys.IsPcName(), c.FunctionClass.New<JsDictionaryObject>(GetStringValue), new MemberNote
            {
                Type = ResourceKeys.BoolTypeName(),
                Note = ResourceKeys.IsPcNote(),
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.BoolReturnNote()
            }, PropertyAttributes.DontEnum);

            // IsXcx and the IsApp entry below follow the same pattern with IsRequestXcx and
            // IsRequestApp.
            prototype.DefineNamedProperty(ResourceKeys.IsXcxName(), c.FunctionClass.New<JsDictionaryObject>(IsXcx), new MemberNote
            {
                Type = ResourceKeys.BoolTypeName(),
                Note = ResourceKeys.IsXcxNote(),
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.BoolReturnNote()
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.IsAppName(), c.FunctionClass.New<JsDictionaryObject>(IsApp), new MemberNote
            {
                Type = ResourceKeys.BoolTypeName(),
                Note = ResourceKeys.IsAppNote(),
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.BoolReturnNote()
            }, PropertyAttributes.DontEnum);

            // DeviceTypes returns a script string list that StringListClass builds from
            // GetRequestDeviceTypeList.
            prototype.DefineNamedProperty(ResourceKeys.DeviceTypesName(), c.FunctionClass.New<JsDictionaryObject>(GetDeviceTypes), new MemberNote
            {
                Type = ResourceKeys.StringListTypeName(),
                Note = ResourceKeys.DeviceTypesNote(),
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.DeviceTypesReturn()
            }, PropertyAttributes.DontEnum);

            // ServerSentEvents takes a ReturnMsgObject, a script function and an options hash. The
            // handler does not call the function itself; it wraps it and passes the wrapper to the
            // request.
            prototype.DefineNamedProperty(ResourceKeys.ServerSentEventsName(), c.FunctionClass.New<JsDictionaryObject>(ServerSentEvents), new MemberNote
            {
                Type = ResourceKeys.VoidTypeName(),
                Note = ResourceKeys.ServerSentEventsNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.ReturnMsgParamName(), Type = ResourceKeys.ReturnMsgTypeName(), Note = ResourceKeys.EventMsgNote() },
                    new ParameterNote { Name = ResourceKeys.CallbackParamName(), Type = ResourceKeys.FunctionTypeName(), Note = ResourceKeys.CallbackNote() },
                    new ParameterNote { Name = ResourceKeys.OptionsParamName(), Type = ResourceKeys.HashTypeName(), Note = ResourceKeys.OptionsNote() }
                },
                ReturnNote = ResourceKeys.NoneReturnNote()
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.ServerSentTextName(), c.FunctionClass.New<JsDictionaryObject>(ServerSentText), new MemberNote
            {
                Type = ResourceKeys.VoidTypeName(),
                Note = ResourceKeys.ServerSentTextNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.ReturnMsgParamName(), Type = ResourceKeys.ReturnMsgTypeName(), Note = ResourceKeys.ServerMsgNote() },
                    new ParameterNote { Name = ResourceKeys.TextParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.SentContentNote() }
                },
                ReturnNote = ResourceKeys.NoneReturnNote()
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.ServerSentRawName(), c.FunctionClass.New<JsDictionaryObject>(ServerSentRaw), new MemberNote
            {
                Type = ResourceKeys.VoidTypeName(),
                Note = ResourceKeys.ServerSentRawNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.ReturnMsgParamName(), Type = ResourceKeys.ReturnMsgTypeName(), Note = ResourceKeys.ServerMsgNote() },
                    new ParameterNote { Name = ResourceKeys.RawParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.RawNote() }
                },
                ReturnNote = ResourceKeys.NoneReturnNote()
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.ServerSentHashJsonName(), c.FunctionClass.New<JsDictionaryObject>(ServerSentHashJson), new MemberNote
            {
                Type = ResourceKeys.VoidTypeName(),
                Note = ResourceKeys.ServerSentHashJsonNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.ReturnMsgParamName(), Type = ResourceKeys.ReturnMsgTypeName(), Note = ResourceKeys.ServerMsgNote() },
                    new ParameterNote { Name = ResourceKeys.HashParamName(), Type = ResourceKeys.HashTypeName(), Note = ResourceKeys.SentContentNote() }
                },
                ReturnNote = ResourceKeys.NoneReturnNote()
            }, PropertyAttributes.DontEnum);

            // ServerBegin declares its result with ReturnMsgTypeName, the type every other
            // server-sent method declares for its first parameter. Each of those handlers casts
            // args[0] to ReturnMsgObject and forwards its ReturnMsg to the request.
            prototype.DefineNamedProperty(ResourceKeys.ServerBeginName(), c.FunctionClass.New<JsDictionaryObject>(ServerSentEventsBegin), new MemberNote
            {
                Type = ResourceKeys.ReturnMsgTypeName(),
                Note = ResourceKeys.ServerBeginNote(),
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.ServerBeginReturn()
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.ServerEndName(), c.FunctionClass.New<JsDictionaryObject>(ServerSentEventsEnd), new MemberNote
            {
                Type = ResourceKeys.VoidTypeName(),
                Note = ResourceKeys.ServerEndNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.ReturnMsgParamName(), Type = ResourceKeys.ReturnMsgTypeName(), Note = ResourceKeys.ServerMsgNote() }
                },
                ReturnNote = ResourceKeys.NoneReturnNote()
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.ServerEndMsgName(), c.FunctionClass.New<JsDictionaryObject>(ServerSentEndMsg), new MemberNote
            {
                Type = ResourceKeys.VoidTypeName(),
                Note = ResourceKeys.ServerEndMsgNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.ReturnMsgParamName(), Type = ResourceKeys.ReturnMsgTypeName(), Note = ResourceKeys.ServerMsgNote() }
                },
                ReturnNote = ResourceKeys.NoneReturnNote()
            }, PropertyAttributes.DontEnum);

            // ServerNeedEnd returns the boolean from serverSentEventsNeedEnd for the ReturnMsg it
            // is given.
            prototype.DefineNamedProperty(ResourceKeys.ServerNeedEndName(), c.FunctionClass.New<JsDictionaryObject>(ServerSentEventsNeedEnd), new MemberNote
            {
                Type = ResourceKeys.BoolTypeName(),
                Note = ResourceKeys.ServerNeedEndNote(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.ReturnMsgParamName(), Type = ResourceKeys.ReturnMsgTypeName(), Note = ResourceKeys.ServerMsgNote() }
                },
                ReturnNote = ResourceKeys.BoolReturnNote()
            }, PropertyAttributes.DontEnum);
        }

        /// <summary>
        /// Wraps the request's device type list with StringListClass.WrapListIn and reads no
        /// arguments.
        /// </summary>
        internal virtual JsInstance GetDeviceTypes(JsDictionaryObject target, JsInstance[] args)
        {
            return StringListClass.WrapListIn(Global, (target as RequestWrapper).Request.GetRequestDeviceTypeList());
        }

        internal virtual JsInstance GetStringValue(JsDictionaryObject target, JsInstance[] args)
        {
            return Global.BooleanClass.New((target as RequestWrapper).Request.IsRequestPc());
        }

        internal virtual JsInstance IsXcx(JsDictionaryObject target, JsInstance[] args)
        {
            return Global.BooleanClass.New((target as RequestWrapper).Request.IsRequestXcx());
        }

        internal virtual JsInstance IsApp(JsDictionaryObject target, JsInstance[] args)
        {
            return Global.BooleanClass.New((target as RequestWrapper).Request.IsRequestApp());
        }

        internal virtual JsInstance GetDevice(JsDictionaryObject target, JsInstance[] args)
        {
            return Global.StringClass.New((target as RequestWrapper).Request.GetRequestDevice());
        }

        internal virtual JsInstance GetUserIp(JsDictionaryObject target, JsInstance[] args)
        {
            return Global.StringClass.New((target as RequestWrapper).Request.GetCurrentUserIp());
        }

        /// <summary>
        /// Requires args[0]: with no argument the array index throws before WebRedirect is reached.
        /// Like the other void handlers, it returns this constructor rather than the wrapper the
        /// script called on.
        /// </summary>
        internal virtual JsInstance WebRedirect2(JsDictionaryObject target, JsInstance[] args)
        {
            var l = target as RequestWrapper;
            l.Request.WebRedirect(args[0].NativeValue().ToString());
            return this;
        }

        /// <summary>
        /// Reads no arguments; the response change is made entirely by WebBadRequest on the wrapped
        /// request.
        /// </summary>
        internal virtual JsInstance SendBadRequest(JsDictionaryObject target, JsInstance[] args)
        {
            (target as RequestWrapper).Request.WebBadRequest();
            return this;
        }

        /// <summary>
        /// Same body as SendBadRequest. Because it is a separate virtual, a subclass can override
        /// it without changing BadRequest.
        /// </summary>
        internal virtual JsInstance SendBadRequestOnFail(JsDictionaryObject target, JsInstance[] args)
        {
            (target as RequestWrapper).Request.WebBadRequest();
            return this;
        }

        /// <summary>
        /// Third handler with the WebBadRequest body; overriding it affects only the RejectRequest
        /// name.
        /// </summary>
        internal virtual JsInstance RejectRequest(JsDictionaryObject target, JsInstance[] args)
        {
            (target as RequestWrapper).Request.WebBadRequest();
            return this;
        }

        internal virtual JsInstance IsPost2(JsDictionaryObject target, JsInstance[] args)
        {
            return Global.BooleanClass.New((target as RequestWrapper).Request.IsPost());
        }

        /// <summary>
        /// The key is args[0] converted by NativeValue().ToString(). The string from QueryOrCookie
        /// is wrapped as a script string.
        /// </summary>
        internal virtual JsInstance GetQueryOrCookie(JsDictionaryObject target, JsInstance[] args)
        {
            var n = target as RequestWrapper;
            string l = n.Request.QueryOrCookie(args[0].NativeValue().ToString());
            return Global.StringClass.New(l);
        }

        /// <summary>
        /// The header lookup goes through QueryHeaderString and uses the same key conversion as the
        /// cookie and query lookups.
        /// </summary>
        internal virtual JsInstance GetHeader(JsDictionaryObject target, JsInstance[] args)
        {
            var n = target as RequestWrapper;
            string l = n.Request.QueryHeaderString(args[0].NativeValue().ToString());
            return Global.StringClass.New(l);
        }

        /// <summary>
        /// args[1] must be a HashObject: any other value makes the as cast yield null, and
        /// l.GetHash() then throws. The key and that hash are passed together to QueryOrPostString.
        /// </summary>
        internal virtual JsInstance GetQueryOrPost(JsDictionaryObject target, JsInstance[] args)
        {
            var o = target as RequestWrapper;
            string i = args[0].NativeValue().ToString();
            var l = args[1] as HashObject;
            return Global.StringClass.New(o.Request.QueryOrPostString(i, l.GetHash()));
        }

        /// <summary>
        /// Both header name and value are taken from args[0] and args[1] with ToText and passed to
        /// AddHeader in that order.
        /// </summary>
        internal virtual JsInstance AddHeader2(JsDictionaryObject target, JsInstance[] args)
        {
            var n = target as RequestWrapper;
            string i = args[0].ToText();
            string l = args[1].ToText();
            n.Request.AddHeader(i, l);
            return this;
        }

        /// <summary>
        /// Wraps ExistCookie's boolean for the name in args[0].
        /// </summary>
        internal virtual JsInstance HasCookie(JsDictionaryObject target, JsInstance[] args)
        {
            var n = target as RequestWrapper;
            bool l = n.Request.ExistCookie(args[0].NativeValue().ToString());
            return Global.BooleanClass.New(l);
        }

        internal virtual JsInstance GetCookie2(JsDictionaryObject target, JsInstance[] args)
        {
            var n = target as RequestWrapper;
            string l = n.Request.GetCookie(args[0].NativeValue().ToString());
            return Global.StringClass.New(l);
        }

        /// <summary>
        /// Only the cookie name is read; ExpireCookie on the request does the rest.
        /// </summary>
        internal virtual JsInstance ExpireCookie2(JsDictionaryObject target, JsInstance[] args)
        {
            var l = target as RequestWrapper;
            l.Request.ExpireCookie(args[0].NativeValue().ToString());
            return this;
        }

        /// <summary>
        /// Arguments are name, value, domain and expiry, in that order. The expiry goes through
        /// ToInt, so a script passing 3600 sends the int 3600 to SetCookieDomainExpire; the unit is
        /// set by that method.
        /// </summary>
        internal virtual JsInstance SetCookieWithExpiry(JsDictionaryObject target, JsInstance[] args)
        {
            var p = target as RequestWrapper;
            string i = args[0].NativeValue().ToString();
            string l = args[1].NativeValue().ToString();
            string n = args[2].NativeValue().ToString();
            int o = args[3].ToInt();
            p.Request.SetCookieDomainExpire(i, l, n, o);
            return this;
        }

        /// <summary>
        /// Two-argument form: name and value, with no domain or expiry passed on.
        /// </summary>
        internal virtual JsInstance SetCookie(JsDictionaryObject target, JsInstance[] args)
        {
            var n = target as RequestWrapper;
            string i = args[0].NativeValue().ToString();
            string l = args[1].NativeValue().ToString();
            n.Request.SetCookie(i, l);
            return this;
        }

        /// <summary>
        /// Three-argument form, adding the domain from args[2].
        /// </summary>
        internal virtual JsInstance SetCookieDomain(JsDictionaryObject target, JsInstance[] args)
        {
            var o = target as RequestWrapper;
            string i = args[0].NativeValue().ToString();
            string l = args[1].NativeValue().ToString();
            string n = args[2].NativeValue().ToString();
            o.Request.SetCookieDomain(i, l, n);
            return this;
        }

        /// <summary>
        /// Wraps the request's getRequestPathAndQuery string.
        /// </summary>
        internal virtual JsInstance GetPathAndQuery(JsDictionaryObject target, JsInstance[] args)
        {
            return Global.StringClass.New((target as RequestWrapper).Request.getRequestPathAndQuery());
        }

        internal virtual JsInstance GetServerUrl(JsDictionaryObject target, JsInstance[] args)
        {
            return Global.StringClass.New((target as RequestWrapper).Request.getRequestServerUrl());
        }

        internal virtual JsInstance GetUserAgent2(JsDictionaryObject target, JsInstance[] args)
        {
            return Global.StringClass.New((target as RequestWrapper).Request.GetUserAgent());
        }

        internal virtual JsInstance GetReferer2(JsDictionaryObject target, JsInstance[] args)
        {
            return Global.StringClass.New((target as RequestWrapper).Request.GetReferer());
        }

        /// <summary>
        /// Reads from the wrapper through GetOperator2 rather than from its Request.
        /// </summary>
        internal virtual JsInstance GetClientInfo(JsDictionaryObject target, JsInstance[] args)
        {
            return Global.StringClass.New((target as RequestWrapper).GetOperator2());
        }

        /// <summary>
        /// Accepts two shapes in args[0]: a ModelScriptObject used as is, or a ClassConstructor
        /// whose ParentObject is a ModelScriptObject. Passing the model's class constructor instead
        /// of a model instance therefore still reaches GetPostData with that parent's Model().
        /// </summary>
        internal virtual JsInstance ReadPostIntoModel(JsDictionaryObject target, JsInstance[] args)
        {
            var n = target as RequestWrapper;
            var i = args[0] as ModelScriptObject;
            if (i == null)
            {
                // Fallback path taken when args[0] is not a model object. If args[0] is neither
                // shape, i stays null and i.Model() throws.
                var l = args[0] as ClassConstructor;
                if (l != null)
                {
                    i = l.ParentObject as ModelScriptObject;
                }
            }
            // GetPostData receives the object returned by Model(); the script gets back only this
            // constructor.
            n.Request.GetPostData(i.Model());
            return this;
        }

        /// <summary>
        /// The key is converted with NativeValue().ToString() and the value with ToText, so any
        /// script value is handed to SetSessionString as text.
        /// </summary>
        internal virtual JsInstance SetSessionString2(JsDictionaryObject target, JsInstance[] args)
        {
            var n = target as RequestWrapper;
            string i = args[0].NativeValue().ToString();
            string l = args[1].ToText();
            n.Request.SetSessionString(i, l);
            return this;
        }

        /// <summary>
        /// The value goes through ToInt before SetSessionInt; the key is converted the same way as
        /// in the string setter.
        /// </summary>
        internal virtual JsInstance SetSessionInt2(JsDictionaryObject target, JsInstance[] args)
        {
            var n = target as RequestWrapper;
            string i = args[0].NativeValue().ToString();
            int l = args[1].ToInt();
            n.Request.SetSessionInt(i, l);
            return this;
        }

        /// <summary>
        /// Reads through the wrapper's GetSessionString2, not through the request the setters write
        /// to, so the getter and setter pair spans two objects.
        /// </summary>
        internal virtual JsInstance GetSessionString(JsDictionaryObject target, JsInstance[] args)
        {
            var n = target as RequestWrapper;
            string l = n.GetSessionString2(args[0].NativeValue().ToString());
            return Global.StringClass.New(l);
        }

        /// <summary>
        /// The int from the wrapper's GetSessionInt2 is wrapped as a script number.
        /// </summary>
        internal virtual JsInstance GetSessionInt(JsDictionaryObject target, JsInstance[] args)
        {
            var n = target as RequestWrapper;
            int l = n.GetSessionInt2(args[0].NativeValue().ToString());
            return Global.NumberClass.New(l);
        }

        internal virtual JsInstance HasSession(JsDictionaryObject target, JsInstance[] args)
        {
            return Global.BooleanClass.New((target as RequestWrapper).IsCreateSaveMode());
        }

        internal virtual JsInstance GetRequestData(JsDictionaryObject target, JsInstance[] args)
        {
            return Global.StringClass.New((target as RequestWrapper).GetSerialNumber());
        }

        /// <summary>
        /// Both arguments must be HashObject. RespondWithKeyValues receives their hashes in
        /// argument order.
        /// </summary>
        internal virtual JsInstance SetParameterPair(JsDictionaryObject target, JsInstance[] args)
        {
            var n = target as RequestWrapper;
            var i = args[0] as HashObject;
            var l = args[1] as HashObject;
            n.RespondWithKeyValues(i.GetHash(), l.GetHash());
            return this;
        }

        /// <summary>
        /// Branches on argument count. With one argument it calls RespondOk(l); with two or more it
        /// calls RespondOkWithMessage(l, second). For example, ('done') calls RespondOk('done'),
        /// ('done', 'saved') calls RespondOkWithMessage('done', 'saved'), and a third argument is
        /// ignored.
        /// </summary>
        internal virtual JsInstance SetStoredValue(JsDictionaryObject target, JsInstance[] args)
        {
            var i = target as RequestWrapper;
            string l = args[0].NativeValue().ToString();
            if (args.Length > 1)
            {
                i.RespondOkWithMessage(l, args[1].NativeValue().ToString());
            }
            else
            {
                i.RespondOk(l);
            }
            return this;
        }

        /// <summary>
        /// Its body matches SetStoredValue statement for statement. The two are separate methods,
        /// so editing or overriding one does not change the other.
        /// </summary>
        internal virtual JsInstance SetSessionValue(JsDictionaryObject target, JsInstance[] args)
        {
            var i = target as RequestWrapper;
            string l = args[0].NativeValue().ToString();
            if (args.Length > 1)
            {
                i.RespondOkWithMessage(l, args[1].NativeValue().ToString());
            }
            else
            {
                i.RespondOk(l);
            }
            return this;
        }

        /// <summary>
        /// Responds with an error in both branches. With one argument the second RespondError
        /// parameter is string.Empty; with two it is the second argument's text. For example,
        /// ('bad', 'missing id') calls RespondError('bad', 'missing id').
        /// </summary>
        internal virtual JsInstance SetEnvironmentValue(JsDictionaryObject target, JsInstance[] args)
        {
            var i = target as RequestWrapper;
            string l = args[0].NativeValue().ToString();
            if (args.Length > 1)
            {
                i.RespondError(l, args[1].NativeValue().ToString());
            }
            else
            {
                i.RespondError(l, string.Empty);
            }
            return this;
        }

        /// <summary>
        /// args[1] must be a HashListObject and args[2] a StringHashObject, or the matching member
        /// access throws. ExportFile2 receives the wrapper's own request first, then the name
        /// string, the hash list and the store.
        /// </summary>
        internal virtual JsInstance SetCookieFull(JsDictionaryObject target, JsInstance[] args)
        {
            var o = target as RequestWrapper;
            string i = args[0].NativeValue().ToString();
            var l = args[1] as HashListObject;
            var n = args[2] as StringHashObject;
            o.ExportFile2(o.Request, i, l.HashList(), n.GetStore());
            return this;
        }

        /// <summary>
        /// Every argument becomes text through ToText and is collected in order. The array goes to
        /// the wrapper's GetSorters, and SorterListConstructor turns the result into a script
        /// sorter list. With no arguments, GetSorters receives an empty array.
        /// </summary>
        internal virtual JsInstance SortValues(JsDictionaryObject target, JsInstance[] args)
        {
            var i = target as RequestWrapper;
            List<string> l = new List<string>();
            foreach (JsInstance value in args)
            {
                l.Add(value.ToText());
            }
            return SorterListConstructor.CreateFromList(Global, i.GetSorters(l.ToArray()));
        }

        /// <summary>
        /// The pager from the wrapper's GetPager2 is wrapped through PagerConstructor.WrapPager.
        /// </summary>
        internal virtual JsInstance GetPageData(JsDictionaryObject target, JsInstance[] args)
        {
            return PagerConstructor.WrapPager(Global, (target as RequestWrapper).GetPager2());
        }

        /// <summary>
        /// Same wrapping as GetPageData, but the pager comes from GetAllPager2.
        /// </summary>
        internal virtual JsInstance GetPagerPost(JsDictionaryObject target, JsInstance[] args)
        {
            return PagerConstructor.WrapPager(Global, (target as RequestWrapper).GetAllPager2());
        }

        /// <summary>
        /// The wrapper's GetConditions2 result is wrapped by ConditionListClass.
        /// </summary>
        internal virtual JsInstance GetQueryConditions(JsDictionaryObject target, JsInstance[] args)
        {
            return ConditionListClass.WrapConditionList(Global, (target as RequestWrapper).GetConditions2());
        }

        /// <summary>
        /// The key from args[0] is read through the wrapper's ReadQueryString, not through the
        /// request.
        /// </summary>
        internal virtual JsInstance GetRequestString(JsDictionaryObject target, JsInstance[] args)
        {
            var n = target as RequestWrapper;
            string l = n.ReadQueryString(args[0].NativeValue().ToString());
            return Global.StringClass.New(l);
        }

        internal virtual JsInstance GetRequestNumber(JsDictionaryObject target, JsInstance[] args)
        {
            var n = target as RequestWrapper;
            int l = n.ReadQueryInt(args[0].NativeValue().ToString());
            return Global.NumberClass.New(l);
        }

        /// <summary>
        /// The result comes from HasOperator on the wrapper for the given key; this handler does
        /// not parse a string value.
        /// </summary>
        internal virtual JsInstance GetRequestBool(JsDictionaryObject target, JsInstance[] args)
        {
            var n = target as RequestWrapper;
            bool l = n.HasOperator(args[0].NativeValue().ToString());
            return Global.BooleanClass.New(l);
        }

        /// <summary>
        /// Finds the hash script class by its TypeName in the global and wraps the posted hash with
        /// its WrapValue. If the global holds nothing of that type under the name, the as cast
        /// yields null and the call throws.
        /// </summary>
        internal virtual JsInstance ToScriptHash(JsDictionaryObject target, JsInstance[] args)
        {
            ZmHash i = (target as RequestWrapper).GetPostHash2();
            return (Global.GetInstance(App.Caching.HashScriptClass.TypeName) as HashScriptClass).WrapValue(i);
        }

        /// <summary>
        /// Calls GetPostString on each invocation; this handler keeps no copy of the result.
        /// </summary>
        internal virtual JsInstance GetPostText(JsDictionaryObject target, JsInstance[] args)
        {
            return Global.StringClass.New((target as RequestWrapper).Request.GetPostString());
        }

        /// <summary>
        /// The posted hash list from GetPostHashList2 is wrapped through HashListClass.
        /// </summary>
        internal virtual JsInstance ToScriptHashList(JsDictionaryObject target, JsInstance[] args)
        {
            return HashListClass.WrapListIn(Global, (target as RequestWrapper).GetPostHashList2());
        }

        /// <summary>
        /// Writes args[0], converted with NativeValue().ToString(), through ResponseWriteText.
        /// </summary>
        internal virtual JsInstance WriteResponseText(JsDictionaryObject target, JsInstance[] args)
        {
            var l = target as RequestWrapper;
            l.Request.ResponseWriteText(args[0].NativeValue().ToString());
            return this;
        }

        internal virtual JsInstance WriteResponseJson(JsDictionaryObject target, JsInstance[] args)
        {
            var l = target as RequestWrapper;
            l.Request.ResponseWriteJson(args[0].NativeValue().ToString());
            return this;
        }

        internal virtual JsInstance SetResponseType(JsDictionaryObject target, JsInstance[] args)
        {
            var l = target as RequestWrapper;
            l.ReserveName(args[0].NativeValue().ToString());
            return this;
        }

        /// <summary>
        /// Expects four arguments in this order: a HashObject, a HashListObject, a PagerObject and
        /// another HashObject. A missing or mistyped argument makes its cast yield null, and the
        /// matching GetHash, HashList or Pager access throws before RespondWithSearch runs.
        /// </summary>
        internal virtual JsInstance SetFormField(JsDictionaryObject target, JsInstance[] args)
        {
            var p = target as RequestWrapper;
            var i = args[0] as HashObject;
            var l = args[1] as HashListObject;
            var n = args[2] as PagerObject;
            var o = args[3] as HashObject;
            p.RespondWithSearch(i.GetHash(), l.HashList(), n.Pager, o.GetHash());
            return this;
        }

        /// <summary>
        /// The hash from args[0] goes to the wrapper's RespondWithHash; a value that is not a
        /// HashObject throws on GetHash.
        /// </summary>
        internal virtual JsInstance ReturnHash(JsDictionaryObject target, JsInstance[] args)
        {
            var l = target as RequestWrapper;
            l.RespondWithHash((args[0] as HashObject).GetHash());
            return this;
        }

        /// <summary>
        /// List counterpart of ReturnHash, answering through RespondWithHashList.
        /// </summary>
        internal virtual JsInstance ReturnHashList(JsDictionaryObject target, JsInstance[] args)
        {
            var l = target as RequestWrapper;
            l.RespondWithHashList((args[0] as HashListObject).HashList());
            return this;
        }

        /// <summary>
        /// Used by Construct. The wrapper shares the prototype, so scripts see every method, but
        /// the handlers that read Request depend on a wrapper built by CreateWrapper.
        /// </summary>
        internal RequestWrapper CreateRequest()
        {
            return new RequestWrapper(GetPrototype());
        }

        /// <summary>
        /// Script-side construction ignores every argument and goes through CreateRequest. The
        /// resulting wrapper has only the prototype and no ZmActiveRequest; compare
        /// CreateWrapper, which passes one in.
        /// </summary>
        internal override JsObject Construct(JsInstance[] c, MemType[] e, IZmScriptVisitor i)
        {
            return CreateRequest();
        }

        /// <summary>
        /// Pairs the given request with the shared prototype, so the new wrapper exposes every
        /// method Initialize defined.
        /// </summary>
        internal RequestWrapper CreateWrapper(ZmActiveRequest c)
        {
            return new RequestWrapper(c, GetPrototype());
        }

        /// <summary>
        /// This looks up whatever the global registered under ClassName and casts it with as. The
        /// RequestConstructor must therefore be registered under exactly that name, or the cast
        /// yields null before CreateWrapper is reached.
        /// </summary>
        internal static RequestWrapper CreateFor(IGlobal c, ZmActiveRequest e)
        {
            return (c.GetInstance(ClassName) as RequestConstructor).CreateWrapper(e);
        }

        //上传信息
        private JsInstance GetUploadInfos(JsDictionaryObject target, JsInstance[] args)
        {
            // Upload information from the request becomes a script hash list through
            // HashListClass.
            var i = (target as RequestWrapper).Request.GetUploadInfos();

            return HashListClass.WrapListIn(Global, i);
        }

        //响应文件
        private JsInstance ResponseFile(JsDictionaryObject target, JsInstance[] args)
        {
            // All three arguments are required; a call with fewer throws at the missing index
            // before ResponseFilePath runs.
            var l = target as RequestWrapper;
            string i = args[0].ToText();
            string n = args[1].ToText();
            string o = args[2].ToText();

            l.Request.ResponseFilePath(i, n, o);

            return this;
        }

        //serversentevents
        private JsInstance ServerSentEvents(JsDictionaryObject target, JsInstance[] args)
        {
            // args[0] supplies both the ReturnMsg passed to serverSentEvents and the object handed
            // back to the script on each callback call. args[1] is cast to JsFunction inside the
            // callback, and args[2] supplies the options hash.
            var l = target as RequestWrapper;
            var i = args[0] as ReturnMsgObject;
            var n = args[2] as HashObject;

            // Create a wrapper function for CommonInterfaceFunction
            var functionInterface = new QuanoTec.Toolkit.TalreLio.common.framework.CommonInterfaceFunction((returnMsg, currentMsg) =>
            {
                // Call the JavaScript function with the provided parameters
                var discardedResult = Call(args[1] as DallaRen.Native.JsFunction, new DallaRen.Native.JsInstance[] {
                    i,
                    MessageClass.GetMessage(Global, currentMsg)
                });

                // If the result is a return message object, get the value
                if (discardedResult != null && discardedResult is ReturnMsgObject)
                    return (discardedResult as ReturnMsgObject).ReturnMsg;

                // Any callback result that is not a ReturnMsgObject, including null, is replaced
                // by an error message built from CallbackFailedMessage.
                return com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg.ErrorMsg(ResourceKeys.CallbackFailedMessage());
            });

            // The wrapper is built before this call and handed to serverSentEvents. The script
            // function runs only when the native side calls the wrapper. Each call gives the
            // script the same ReturnMsgObject taken from args[0], plus the current message wrapped by
            // MessageClass.GetMessage.
            l.Request.serverSentEvents(i.ReturnMsg, functionInterface, n.GetHash());

            // Returns once serverSentEvents returns; when the script callback runs is decided by
            // that method.
            return this;
        }

        //serversenttext
        private JsInstance ServerSentText(JsDictionaryObject target, JsInstance[] args)
        {
            var l = target as RequestWrapper;
            var i = args[0] as ReturnMsgObject;

            // Sends the ToText form of args[1] together with the ReturnMsg taken from args[0].
            l.Request.serverSentText(i.ReturnMsg, args[1].ToText());

            return this;
        }

        //serversentraw
        private JsInstance ServerSentRaw(JsDictionaryObject target, JsInstance[] args)
        {
            var l = target as RequestWrapper;
            var i = args[0] as ReturnMsgObject;

            // Raw variant: the ToText form of args[1] is passed to serverSentRaw without any
            // further change in this handler.
            l.Request.serverSentRaw(i.ReturnMsg, args[1].ToText());

            return this;
        }

        //serversenthashjson
        private JsInstance ServerSentHashJson(JsDictionaryObject target, JsInstance[] args)
        {
            var l = target as RequestWrapper;
            var i = args[0] as ReturnMsgObject;

            // args[1] must be a HashObject; its hash is passed to serverSentHashJson with the
            // ReturnMsg.
            l.Request.serverSentHashJson(i.ReturnMsg, (args[1] as HashObject).GetHash());

            return this;
        }

        //serverbegin
        private JsInstance ServerSentEventsBegin(JsDictionaryObject target, JsInstance[] args)
        {
            var l = target as RequestWrapper;


            // Starts the server-sent exchange on the request and wraps the message it returns with
            // MessageClass.GetMessage for the script.
            return MessageClass.GetMessage(Global, l.Request.serverSentEventsBegin());
        }

        //serverend
        private JsInstance ServerSentEventsEnd(JsDictionaryObject target, JsInstance[] args)
        {
            var l = target as RequestWrapper;

            // Casts args[0] inline; a missing argument or one that is not a ReturnMsgObject throws
            // on .ReturnMsg.
            l.Request.serverSentEventsEnd((args[0] as ReturnMsgObject).ReturnMsg);

            return this;
        }

        //serversentend
        private JsInstance ServerSentEndMsg(JsDictionaryObject target, JsInstance[] args)
        {
            var l = target as RequestWrapper;

            // Differs from ServerSentEventsEnd only in calling serverSentEndMsg instead of
            // serverSentEventsEnd.
            l.Request.serverSentEndMsg((args[0] as ReturnMsgObject).ReturnMsg);

            return this;
        }

        //serversenteventsneedend
        private JsInstance ServerSentEventsNeedEnd(JsDictionaryObject target, JsInstance[] args)
        {
            var l = target as RequestWrapper;

            // The boolean from serverSentEventsNeedEnd is wrapped with BooleanClass for the
            // script.
            bool n = l.Request.serverSentEventsNeedEnd((args[0] as ReturnMsgObject).ReturnMsg);

            return Global.BooleanClass.New(n);
        }
    }
}
