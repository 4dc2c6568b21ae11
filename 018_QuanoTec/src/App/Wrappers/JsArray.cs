/*
 * Wraps a list of script objects as an array. Keys that are non-negative integers, given as text
 * or as numbers, read and write list slots; all other keys go to the inherited named properties.
 * Reads use GetChildAt, which returns null past the end, and writes use SetChildAt, which grows
 * the list with null slots first. ProvideDb hands out the same list, so element changes show
 * through it.
 */
using System;
using System.Collections.Generic;
using App.Localization;
using Core2;
using DataAccess;
using DataAccess2;
using DallaRen.Expressions;
using DallaRen.Native;

namespace App.Wrappers
{
    
    [System.Reflection.DefaultMember("Item")]
    class JsArray : JsObject, IBridgeContext, IDbProviderHolder
    {
        /// <summary>
        /// Holds the element slots; SetChildAt stores null for any value that is not a JsObject.
        /// </summary>
        private ContextDataList<object, object> elements;

        private IZmScriptVisitor visitor;
        
        internal JsArray(JsObject c)
            :
            base(c)
        {
            // Starts with an empty list.
            this.SetElements(new ContextDataList<object, object>());
        }
        
        internal JsArray(ContextDataList<object, object> c, JsObject e)
            :
            base(e)
        {
            // Keeps the passed list reference itself, so the caller and this array share one list.
            this.SetElements(c);
        }
        
        /// <summary>
        /// Virtual, and every member reaches the list only through this getter, so an override
        /// changes storage for all of them.
        /// </summary>
        internal virtual ContextDataList<object, object> GetElements()
        {
            return this.elements;
        }
        
        internal virtual void SetElements(ContextDataList<object, object> c)
        {
            this.elements = c;
        }
        
        internal void AddChild(JsObject c)
        {
            this.GetElements().Add(c);
        }
        
        internal int ElementCount()
        {
            return this.GetElements().Count;
        }
        
        public IDbProvider ProvideDb()
        {
            // Returns the element list itself as the provider, not a separate object.
            return this.GetElements();
        }
        
        internal IZmScriptVisitor GetVisitor()
        {
            return this.visitor;
        }
        
        internal void SetVisitor(IZmScriptVisitor c)
        {
            this.visitor = c;
        }
        
        internal override IEnumerable<string> EnumerateKeys()
        {
            // Produces "0" through "Count-1", one key per slot, null slots included.
            for (int c = 0;
                 c < this.GetElements().Count; c++)
            {
                yield
                    return
                        c.ToString();
            }
        }
        
        internal override IEnumerable<JsInstance> EnumerateValues()
        {
            // Null slots come out as null values.
            foreach (JsObject c in this.GetElements())
            {
                yield
                    return
                        c;
            }
        }
        
        internal override JsInstance GetProperty(string c)
        {
            int e;
            // Any key text that int.TryParse reads as a non-negative integer is treated as an
            // element index; every other key goes to the named properties.
            if (int.TryParse(c, out
                             e) && e >= 0)
            {
                return
                    this.GetChildAt(e);
            }
            return
                base.GetProperty(c);
        }
        
        internal override void SetProperty(string c,
                                           JsInstance e)
        {
            int i;
            // Uses the same split as GetProperty: non-negative integer text sets a slot, anything
            // else sets a named property.
            if (int.TryParse(c, out
                             i) && i >= 0)
            {
                this.SetChildAt(i, e);
                return;
            }
            base.SetProperty(c, e);
        }
        
        internal void SetChildAt(int c,
                                 JsInstance e)
        {
            // A null value, or one that is not a JsObject, leaves the slot null.
            JsObject i = null;
            if (e != null)
            {
                i =
                    e as
                    JsObject;
            }
            // Pads with nulls up to the index. With Count 2 and index 4, slots 2, 3 and 4 are
            // added, then slot 4 is assigned.
            while (this.GetElements().Count <= c)
            {
                this.GetElements().Add(null);
            }
            this.GetElements()[c] =
                i;
        }
        
        internal JsObject GetChildAt(int c)
        {
            // Callers reject negative indexes, so only the upper bound is checked; reading past
            // the end gives null.
            if (c >= this.GetElements().Count)
            {
                return null;
            }
            return this.GetElements()[c] as
                   JsObject;
        }
        
        internal override JsInstance GetByValue(JsInstance c)
        {
            double e = c.ToNumber();
            // 2.0 gives slot 2; 2.5 truncates to 2, fails the equality test and goes to the named
            // properties.
            int i = (int)e;
            if (i == e && i >= 0)
            {
                return
                    this.GetChildAt(i);
            }
            // Calls the base lookup directly, so the integer test above is not run a second time
            // on the text.
            return
                base.GetProperty(c.ToString());
        }
        
        internal override
            void
            SetByValue(JsInstance c,
                       JsInstance e)
        {
            double i = c.ToNumber();
            int l = (int)i;
            if (l == i && l >= 0)
            {
                this.SetChildAt(l, e);
                return;
            }
            base.SetProperty(c.ToString(), e);
        }

        internal ClassObject GetClassObject()
        {
            JsInstance c = null;
            // The TryGetValue result is ignored: a missing entry and an entry of the wrong type
            // both end in the exception below.
            this.TryGetValue(ResourceKeys.ClassMemberKey(), out
                             c);
            ClassObject e = c as
                            ClassObject;
            if (e == null)
            {
                throw
                    new
                    Exception(ResourceKeys.ClassMemberError());
            }
            return
                e;
        }

    }
    
}
