/*
 * Holds an ApiServiceBase inside a JsObject subclass, so a service can be handed to script code
 * and read back later through GetWrapped.
 */
using System;
using Core2;
using Storage;

namespace Bindings {
    internal class ScriptObjectWrapper : DallaRen.Native.JsObject {
        private ApiServiceBase wrapped;

        /// <summary>
        /// Building a wrapper from a prototype alone always throws, so every usable instance must
        /// come through the constructor that takes a service.
        /// </summary>
        internal ScriptObjectWrapper(DallaRen.Native.JsObject prototype) : base(prototype) {
            throw new Exception(ResourceKeys.bryp());
        }

        internal ScriptObjectWrapper(ApiServiceBase service, DallaRen.Native.JsObject prototype) : base(prototype) {
            SetWrapped(service);
        }

        internal virtual ApiServiceBase GetWrapped() {
            return wrapped;
        }

        internal virtual void SetWrapped(ApiServiceBase service) {
            wrapped = service;
        }
    }
}
