/*
 * Script-side object that carries a NotificationService and, through IDbProviderHolder, hands that
 * service out as its database provider. MessageServiceConstructor creates it and stores the
 * visitor and argument types on it.
 */
using System;
using App.Localization;
using DataAccess2;
using DallaRen.Expressions;
using DallaRen.Native;

namespace Bindings;

internal class MessageServiceObject : JsObject, IDbProviderHolder
{
    private NotificationService _service;
    private IZmScriptVisitor _visitor;

    internal MessageServiceObject(JsObject prototype)
        : base(prototype)
    {
        this.SetService(new NotificationService());
    }

    internal MessageServiceObject(NotificationService helper, JsObject prototype)
        : base(prototype)
    {
        this.SetService(helper);
    }

    internal virtual NotificationService Service
    {
        get
        {
            return _service;
        }
    }

    internal virtual void SetService(NotificationService value)
    {
        _service = value;
    }

    internal IZmScriptVisitor Visitor
    {
        get
        {
            return _visitor;
        }
    }

    internal void SetVisitor(IZmScriptVisitor value)
    {
        _visitor = value;
    }

    internal ClassObject ResolveClassObject
    {
        get
        {
            JsInstance jsInstance = null;
            // Reads a property by resource key and requires a ClassObject; a missing value or any
            // other type throws.
            this.TryGetValue(Core2.ResourceKeys.bryq(), out jsInstance);
            ClassObject jsObject = jsInstance as ClassObject;
            if (jsObject == null)
            {
                throw new Exception("GenDataHelperJsObject应为ClassObject类型");
            }
            return jsObject;
        }
    }

    /// <summary>
    /// Returns the held service itself, which implements IDbProvider.
    /// </summary>
    public IDbProvider ProvideDb()
    {
        return this.Service;
    }
}
