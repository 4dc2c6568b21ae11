/*
 * Stores a script object's properties as descriptors in a property bag and resolves reads and
 * writes along a prototype chain that ends at JsUndefined.Instance or the shared
 * JsPlaceholderObject. GetDescriptor is the central lookup: it returns a live entry, drops one
 * marked deleted, and otherwise asks the prototype and caches the inherited descriptor in this
 * object's own bag, so the bag holds both owned and inherited entries that are told apart by
 * GetOwner. GetProperty, SetProperty, TryGetValue and Delete3 all go through it, while
 * DefineOwnProperty merges a new descriptor into an existing owned one or adds it and counts it.
 * When an object defines a name it had only cached from another owner, that owner swaps its entry
 * for a copy and marks the old descriptor deleted, so other objects that cached the old one fetch
 * the chain again on their next lookup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Binding;
using Bindings;
using DallaRen.Expressions;
using DallaRen.PropertyBags;

namespace DallaRen.Native
{
    /// <summary>
    /// 尽可能高的抽象级别，也就是说我们希望像一个人一样思考。例如：
    /// JS对象是属性字典还是一个动态类？
    /// 回答： 应该把它看做一个属性字典，“动态类”只是类词典的优化结构。
    /// </summary>
    [Serializable]
    [DefaultMember("Item")]
    public abstract class JsDictionaryObject : JsInstance, IEnumerable<KeyValuePair<string, JsInstance>>
    {
        /// <summary>
        /// The bag holds both this object's own descriptors and descriptors cached from the
        /// prototype chain, so every ownership check compares GetOwner with this.
        /// </summary>
        protected internal IPropertyBag properties = new MiniCachedPropertyBag();

        /// <summary>
        /// 是否可以添加属性
        /// </summary>
        bool extensible;

        /// <summary>
        /// 如果对象是原型（构造函数的 prototype 属性引用的对象）则可以看做构造函数
        /// 这个字段只用于指示对象是不是可能包含有构造函数
        /// </summary>
        bool hasConstructor;

        /// <summary>
        /// 非深度属性个数
        /// </summary>
        int propertyCount;

        internal JsDictionaryObject()
        {
            /// 可添加新属性
            extensible = true;
            // Objects built without a prototype start at the shared placeholder, which
            // HasProperty, EnumerateKeys, the Lookup methods and IsAncestorOf all treat as the end
            // of the chain.
            prototype = JsPlaceholderObject.Shared;
        }

        internal JsDictionaryObject(JsDictionaryObject prototype)
        {
            this.prototype = prototype;
            extensible = true;
            // Sets the flag on the prototype passed in, not on the new object, so that prototype's
            // IsSealed reports true afterwards.
            prototype.hasConstructor = true;
        }

        #region properties 复杂属性存取

        /// <summary>属性描述集字典</summary>
        #region IPropertyBag properties

        internal IPropertyBag PropertyStore() { return properties; }

        #endregion

        /// <summary>是否可添加新属性</summary>
        #region bool extensible

        internal bool IsExtensible() { return extensible; }

        internal void IsExtensible(bool value) { extensible = value; }

        #endregion

        /// <summary>是否有构造函数</summary>
        #region bool hasConstructor

        internal bool IsSealed() { return hasConstructor; }

        /// <summary>
        /// In the code shown, this is only used by CopyPropertiesTo to carry the flag over to a
        /// clone.
        /// </summary>
        void SetHasConstructor(bool value) { hasConstructor = value; }

        #endregion

        /// <summary>属性数量</summary>
        #region int propertyCount

        internal virtual int Count() { return propertyCount; }

        /// <summary>
        /// Does nothing here, so Count keeps returning the number of own properties that
        /// DefineOwnProperty and Delete3 track.
        /// </summary>
        internal virtual void SetCount(int newLength) { }

        #endregion

        #endregion

        #region Prototype成员

        /// <summary>原型对象</summary>
        private JsDictionaryObject prototype;

        private JsDictionaryObject Prototype
        {
            get { return prototype; }
            set { prototype = value; }
        }

        /// <summary>在对象自身及原型链上查找是否存在指定属性</summary>
        /// <param name="descendant"></param>
        /// <returns></returns>
        internal virtual bool HasProperty(string descendant)
        {
            // Walks the chain with IsOwnProperty rather than GetDescriptor, so a lookup here
            // caches nothing; the object that ends the chain is never itself queried.
            var d = this;
            do
            {
                if (d.IsOwnProperty(descendant))
                {
                    return true;
                }
                else
                {
                    d = d.Prototype;
                }
            }
            /// 直到d===undefined或共享的原型终点
            while (d != JsUndefined.Instance && d != JsPlaceholderObject.Shared);
            return false;
        }

        /// <summary>验证属性是否为对象自身所有</summary>
        internal virtual bool IsOwnProperty(string descendant)
        {
            Descriptor dsp;

            // A hit in the bag is not enough, because the bag also caches inherited descriptors;
            // only entries owned by this count.
            return properties.TryGet(descendant, out dsp)
                /// 这是对象自己的，还是原型继承来的
                && (dsp.GetOwner() == this);
        }

        /// <summary>在对象自身及原型链上查找是否存在指定属性</summary>
        internal virtual bool HasProperty(JsInstance descendant) { return HasProperty(descendant.ToString()); }

        /// <summary>验证属性是否为对象自身所有</summary>
        internal virtual bool IsOwnProperty(JsInstance descendant) { return IsOwnProperty(descendant.ToString()); }

        #endregion
        #region 属性描述符存取

        /// <summary>
        /// 获取与属性名对应的属性描述符实例
        /// 如果对象中没有指定属性，在原型链中查找；如果找到则将该描述符登记到
        /// 当前对象中并返回，否则返回NULL
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        virtual internal Descriptor GetDescriptor(string name)
        {
            Descriptor temp;
            if (properties.TryGet(name, out temp))
            {
                /// 状态正确
                if (!temp.isDeleted)
                {
                    return temp;
                }
                /// 已标记删除的属性在此真正移除
                else
                {
                    // A descriptor marked deleted (see DiscardProperty) is removed, and the lookup
                    // falls through to the prototype so a fresh descriptor replaces it.
                    properties.Delete(name);
                }
            }

            /// 从原型链上查找属性，找到时登记到当前对象
            if ((temp = prototype.GetDescriptor(name)) != null)
            {
                // Caching example: object O with prototype P that owns x; the first
                // O.GetDescriptor("x") misses O's bag, gets P's descriptor and stores it in O; the
                // second call finds it in O's bag, and its owner is still P.
                properties.Put(name, temp);
            }

            return temp;
        }

        /// <summary>获取目标描述符对象</summary>
        internal virtual bool TryGetDescriptor(JsInstance key, out Descriptor value)
        {
            return TryGetDescriptor(key.ToString(), out value);
        }

        /// <summary>获取目标描述符对象</summary>
        internal virtual bool TryGetDescriptor(string name, out Descriptor data)
        {
            /// 或本对象自身属性，或原型链中继承来的属性
            data = GetDescriptor(name);
            // True for inherited properties too; callers that need ownership must check GetOwner,
            // as Delete3 does.
            return (data != null);
        }

        /// <summary>获取目标属性值</summary>
        internal virtual bool TryGetValue(JsInstance name, out JsInstance value)
        {
            return TryGetValue(name.ToString(), out value);
        }

        /// <summary>获取目标属性值</summary>
        internal virtual bool TryGetValue(string name, out JsInstance value)
        {
            var desc = GetDescriptor(name);
            if (desc == null)
            {
                value = JsUndefined.Instance;
                return false;
            }
            else
            {
                // The value is read with this as the receiver, so an inherited accessor runs
                // against the object being read, not against its prototype.
                value = desc.ReadValue(this);
                return true;
            }

        }

        /// <summary>
        /// 获取属性值，通过属性的描述符读取，
        /// 这里对指定名称属性的存取可能是先从原型链中查找不是固有属性
        /// </summary>
        public virtual JsInstance GetInstance(string key)
        {
            // Goes through the same descriptor lookup as GetProperty, so reading an inherited name
            // also caches its descriptor in this object.
            return GetProperty(key);
        }

        /// <summary>
        /// 设置属性值，通过属性的描述符写入，
        /// 这里对指定名称属性的存取可能是先从原型链中查找不是固有属性
        /// </summary>
        public virtual void SetInstance(string key, JsInstance constructor)
        {
            SetProperty(key, constructor);
        }

        internal virtual JsInstance GetByValue(JsInstance name) { return GetProperty(name.ToString()); }

        internal virtual void SetByValue(JsInstance name, JsInstance value) { SetProperty(name.ToString(), value); }

        internal virtual JsInstance GetProperty(string name)
        {
            /// 这个会检查自身属性和原型链中可见属性
            var dp = GetDescriptor(name);

            if (dp == null)
            {
                return JsUndefined.Instance;
            }

            var desc = dp;

            // A missing name gives JsUndefined.Instance instead of null, so callers never get a
            // null result from this method.
            return desc.ReadValue(this);

        }

        internal virtual void SetProperty(string name, JsInstance value)
        {
            /// 这个会检查自身属性和原型链中可见属性
            var temp = GetDescriptor(name);

            /// 属性不存在，或是原型链中的值属性时，在当前对象上建立新的值属性
            if (temp == null || temp.GetOwner() != this && temp.GetDescriptorType() == DescriptorType.Value)
            {
                // Example: P owns value x = 1 and O inherits it; O.SetProperty("x", 2) defines a
                // new own x on O, and DefineOwnProperty makes P replace its entry with a copy, so
                // P still reads 1 and O reads 2.
                DefineOwnProperty(new ValueDescriptor(this, name, value));
                return;
            }

            // Own descriptors, and inherited descriptors that are not plain values such as
            // accessors, are written in place, so an inherited setter runs with this as the
            // receiver.
            temp.WriteValue(this, value);

            return;
        }

        /// <summary>
        /// 原生对象的宿主对象CliObject应派生重写此方法
        /// </summary>
        /// <returns></returns>
        internal override JsConstructor GetConstructor()
        {
            if (this is JsConstructor)
            {
                return this as JsConstructor;
            }
            else
            {
                // Objects that are not constructors read the constructor from a property; a
                // missing property or a value that is not a JsConstructor yields null through the
                // as cast.
                return GetInstance(Core2.ResourceKeys.beer()) as JsConstructor;
            }

        }

        internal virtual object GetValue(string name) { return GetProperty(name); }

        internal virtual void Delete2(JsInstance name) { Delete3(name.ToString()); }

        internal virtual void Delete3(string name)
        {
            Descriptor dp = null;
            /// 只删除对象自身的属性，不会删除原型上的属性
            if (TryGetDescriptor(name, out dp) && dp.GetOwner() == this)
            {
                if (dp.GetWritable())
                {
                    /// 真正删除属性
                    properties.Delete(name);
                    /// 属性废弃
                    dp.deleted();
                    // Keeps the own property count in step with the increment in
                    // DefineOwnProperty.
                    propertyCount--;
                }
                else
                {
                    // A non-writable own property is not removed; the exception message carries
                    // the property name.
                    throw new DallaRenException(Core2.ResourceKeys.bees() + name + Core2.ResourceKeys.beet());
                }
            }
        }

        /// <summary> 为对象添加值属性 </summary>
        /// <param name="name">要添加的成员名称</param>
        /// <param name="value">成员的值</param>
        /// <param name="attributes">属性特性</param>
        internal void DefineProperty(string name, JsInstance value, PropertyAttributes attributes) { DefineProperty(name, value, null, attributes); }


        /// <summary>
        /// 为对象添加值属性
        /// </summary>
        /// <param name="name">属性名称</param>
        /// <param name="value">属性值</param>
        /// <param name="varNote">成员说明</param>
        /// <param name="attributes">属性特性</param>
        internal void DefineProperty(string name, JsInstance value, MemberNote varNote, PropertyAttributes attributes)
        {
            /// 说明未命名时使用属性名
            if (varNote != null && string.IsNullOrEmpty(varNote.Name))
            {
                // The note object passed in is changed in place, so the caller's note also carries
                // the property name afterwards.
                varNote.Name = name;
            }
            ValueDescriptor sp = new ValueDescriptor(this, name, value);
            sp.SetMemberNote(varNote);
            // ReadOnly clears configurable and DontEnum clears enumerable; no writable flag is set
            // here.
            sp.SetConfigurable((attributes & PropertyAttributes.ReadOnly) == 0);
            sp.SetEnumerable((attributes & PropertyAttributes.DontEnum) == 0);
            // If this object already owns a value property with this name, DefineOwnProperty only
            // copies the new value into it, so the configurable, enumerable and note settings
            // built here are dropped.
            this.DefineOwnProperty(sp);
        }

        /// <summary>
        /// 定义静态函数属性
        /// </summary>
        internal void DefineFunctionProperty(string name, JsInstance value, PropertyAttributes attributes) { DefineFunctionProperty(name, value, null, attributes); }


        /// <summary>
        /// 定义静态函数属性，函数以属性名命名并标记为静态
        /// </summary>
        internal void DefineFunctionProperty(string name, JsInstance value, MemberNote varNote, PropertyAttributes attributes)
        {
            var fg = value as JsFunction;
            if (fg != null)
            {
                // The function is renamed to the property key and marked static;
                // DefineNamedProperty below renames it without the static mark.
                fg.SetFunctionName(name);
                fg.SetStatic(true);
            }
            this.DefineProperty(name, value, varNote, attributes);
        }

        internal void DefineNamedProperty(string name, JsInstance value, PropertyAttributes attributes) { DefineNamedProperty(name, value, null, attributes); }

        internal void DefineNamedProperty(string name, JsInstance value, MemberNote memberNote, PropertyAttributes attributes)
        {
            var fg = value as JsFunction;
            if (fg != null)
            {
                fg.SetFunctionName(name);
                this.DefineProperty(name, fg, memberNote, attributes);
            }
            else this.DefineProperty(name, value, memberNote, attributes);
        }

        /// <summary>
        /// Adds a value descriptor with whatever defaults ValueDescriptor gives, with no attributes
        /// or note.
        /// </summary>
        internal virtual void AddProperty(string name, JsInstance value) { DefineOwnProperty(new ValueDescriptor(this, name, value)); }

        internal virtual void DefineOwnProperty(Descriptor sym)
        {
            var name = sym.GetName();
            Descriptor temp;
            /// 这是同一对象操作
            if (properties.TryGet(name, out temp) && temp.GetOwner() == this)
            {
                // Merge rules for an owned name: value over value writes the new value into the
                // old descriptor; an accessor replaces a value; a Clr descriptor over a value
                // throws NotSupportedException; an existing Clr descriptor matches no case and is
                // left as it is.
                switch (temp.GetDescriptorType())
                {
                    /// 现有属性为值类型
                    case DescriptorType.Value:
                        switch (sym.GetDescriptorType())
                        {
                            case DescriptorType.Value:
                                properties.Get(name).WriteValue(this, sym.ReadValue(this));
                                break;
                            /// 以新的访问器属性替换原有属性
                            case DescriptorType.Accessor:
                                properties.Delete(name);
                                properties.Put(name, sym);
                                break;
                            case DescriptorType.Clr:
                                throw new NotSupportedException();
                        }
                        break;

                    case DescriptorType.Accessor:
                        var tempIV = (temp as AccessorDescriptor);
                        switch (sym.GetDescriptorType())
                        {
                            /// 新的属性设置
                            case DescriptorType.Accessor:
                                /// get和set分别设置
                                tempIV.SetGetter((sym as AccessorDescriptor).GetGetter() ?? tempIV.GetGetter());
                                // A null getter or setter in the new accessor keeps the old one,
                                // so defining only a setter leaves an existing getter in place.
                                tempIV.SetSetter((sym as AccessorDescriptor).GetSetter() ?? tempIV.GetSetter());
                                break;

                            /// 如果赋值，通过访问器写入值
                            default:
                                // A value given for an accessor property is passed through the
                                // accessor's WriteValue, so its setter decides what happens to it.
                                tempIV.WriteValue(this, sym.ReadValue(this));
                                break;
                        }
                        break;
                }
                // Merging into an owned entry does not change propertyCount, because no new name
                // is added.
                return;
            }
            else
            {
                /// 老属性的对象并不是this还要先废弃原属性
                if (temp != null)
                {
                    // The cached descriptor belongs to another object, usually a prototype; that
                    // owner swaps it for a copy and marks the old one deleted, so other objects
                    // caching it look the name up again.
                    temp.GetOwner().DiscardProperty(temp.GetName());
                }
                properties.Put(name, sym);

                // Counted here for both brand-new names and names that were only cached from the
                // chain, since both now become own properties.
                propertyCount++;

            }

        }

        /// <summary>
        /// discard prototype property
        /// </summary>
        private void DiscardProperty(string name)
        {
            Descriptor sym;
            if (properties.TryGet(name, out sym) && sym.GetOwner() == this)
            {
                // The owner keeps an equal copy, while the old descriptor object, which
                // descendants may still hold, is marked deleted so their GetDescriptor removes it
                // and fetches the copy.
                properties.Put(name, sym.Copy());

                sym.deleted();
            }
        }

        public IEnumerator<KeyValuePair<string, JsInstance>> GetEnumerator()
        {
            // Enumerable descriptors are yielded with their values, including inherited ones
            // already cached in the bag, since no owner check is made here.
            foreach (var item in properties)
            {
                if (item.Value.GetEnumerable() == false) { continue; }
                yield return new KeyValuePair<string, JsInstance>(item.Key, item.Value.ReadValue(this));
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator returns the bag's own enumerator, so it yields raw
            // descriptor entries, including non-enumerable ones.
            return properties.GetEnumerator();
        }

        /// <summary>
        /// when enumerating, only return enumerable property values
        /// </summary>
        /// <returns></returns>
        internal virtual IEnumerable<JsInstance> EnumerateValues()
        {
            // Like GetEnumerator, this includes cached inherited descriptors, read with this as
            // the receiver.
            foreach (Descriptor item in properties.Values)
            {
                if (item.GetEnumerable() == false) { continue; }
                yield return item.ReadValue(this);
            }
        }

        /// <summary>
        /// when enumerating, return inherited keys not shadowed by this object, then owned enumerable keys
        /// </summary>
        /// <returns></returns>
        internal virtual IEnumerable<string> EnumerateKeys()
        {
            // Inherited keys come first, then own keys. Example: P owns enumerable a and b, and O
            // owns b and c; P yields a and b, b is skipped because O owns it, so O yields a, b, c.
            var p = prototype;
            if (p != JsUndefined.Instance && p != JsPlaceholderObject.Shared && p != null)
            {
                foreach (var item in p.EnumerateKeys())
                {
                    if (IsOwnProperty(item))
                    {
                        continue;
                    }
                    yield return item;
                }
            }
            foreach (KeyValuePair<string, Descriptor> item in properties)
            {
                if (item.Value.GetEnumerable() == false) { continue; }
                // Cached inherited entries are skipped here because the prototype pass above
                // already reported them.
                if (item.Value.GetOwner() != this) { continue; }
                yield return item.Key;
            }
        }


        #endregion

        #region 访问器查找


        /// <summary>
        /// 在原型链上查找属性的getter函数
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        internal virtual JsInstance LookupGetter(JsDictionaryObject instance, JsInstance[] parameters)
        {
            // The instance argument, not this, is the object searched; the method recurses on its
            // prototype until it finds an own property or reaches the end of the chain.
            if (parameters.Length == 0)
            {
                throw new ArgumentException(Core2.ResourceKeys.beeu());
            }
            if (instance.IsOwnProperty(parameters[0].ToString()) == false)
            {
                var p = instance.Prototype;
                if (p == null || p == JsUndefined.Instance || p == JsPlaceholderObject.Shared) { return JsUndefined.Instance; }
                return LookupGetter(p, parameters);
            }
            // An own property that is not an accessor, or an accessor without a getter, gives
            // JsUndefined.Instance rather than null.
            var value = instance.properties.Get(parameters[0].ToString()) as AccessorDescriptor;
            if (value == null) { return JsUndefined.Instance; }
            JsInstance value2 = value.GetGetter();
            if (value2 == null) { value2 = JsUndefined.Instance; }
            return value2;
        }

        /// <summary>
        /// 在原型链上查找属性的setter函数
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        internal virtual JsInstance LookupSetter(JsDictionaryObject instance, JsInstance[] parameters)
        {
            // Follows the same chain walk as LookupGetter but returns the setter, again giving
            // JsUndefined.Instance when there is none.
            if (parameters.Length == 0)
            {
                throw new ArgumentException(Core2.ResourceKeys.beeu());
            }
            if (instance.IsOwnProperty(parameters[0].ToString()) == false)
            {
                var p = instance.Prototype;
                if (p == null || p == JsUndefined.Instance || p == JsPlaceholderObject.Shared) { return JsUndefined.Instance; }
                return LookupSetter(p, parameters);
            }
            var value = instance.properties.Get(parameters[0].ToString()) as AccessorDescriptor;
            if (value == null) { return JsUndefined.Instance; }
            JsInstance value2 = value.GetSetter();
            if (value2 == null) { value2 = JsUndefined.Instance; }
            return value2;
        }
        #endregion

        /// <summary>
        /// 执行对象上有描述的函数
        /// </summary>
        /// <returns></returns>
        [Obsolete("will be removed in 1.2", true)]
        internal override object CallFunction(IZmScriptVisitor visitor, string functionName, params JsInstance[] parameters)
        {
            // The function is found through GetProperty, so it may be inherited, and the result is
            // read from the visitor's Returned instead of its Result.
            visitor.ExecuteFunction(GetProperty(functionName) as JsFunction, this, parameters);

            return visitor.Returned;
        }
        internal override bool IsEmpty() { return false; }

        /// <summary>
        /// 检测当前对象是否在test的原型链上
        /// </summary>
        internal bool IsAncestorOf(JsDictionaryObject test)
        {

            // Example: O with prototype P whose prototype is Q; Q.IsAncestorOf(O) sees that O's
            // prototype is P, not Q, then checks P, whose prototype is Q, and returns true.
            if (test == null) { return false; }
            if (test == JsUndefined.Instance || test == JsPlaceholderObject.Shared) { return false; }
            if (test.Prototype == this) { return true; }
            /// this是对象的父原型
            return this.IsAncestorOf(test.Prototype);
        }
        #region NativeValue

        /// <summary>
        /// Dictionary objects have no native value, so this getter returns null and the setter
        /// ignores its argument.
        /// </summary>
        internal override object NativeValue() { return null; }
        internal override void NativeValue(object value) { }

        #endregion

        /// <summary>
        /// The clone is given the same bag instance, not a copy, so later property changes through
        /// either object are seen by both; count, flags and prototype are copied as values.
        /// </summary>
        internal override void CopyPropertiesTo(JsInstance clone, bool deep)
        {
            ((clone as JsDictionaryObject).properties) = properties;
            (clone as JsDictionaryObject).IsExtensible(IsExtensible());
            (clone as JsDictionaryObject).SetHasConstructor(IsSealed());
            (clone as JsDictionaryObject).propertyCount = propertyCount;
            (clone as JsDictionaryObject).Prototype = Prototype;
            base.CopyValueTo(clone, deep);
        }


    }


}
