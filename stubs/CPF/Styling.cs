// Stand-in for the CPF UI framework's style triggers (CPF.Styling.Trigger, Setters, CPF.Relation):
// while the trigger property of the element is true, the setters' values are applied to the
// elements the relation picks, and restored when it turns false. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CPF
{
    /// <summary>Picks the elements a trigger sets, starting from the element that owns it.</summary>
    public class Relation
    {
        readonly Func<UIElement, IEnumerable<UIElement>> pick;
        Relation(Func<UIElement, IEnumerable<UIElement>> pick) { this.pick = pick; }

        public static Relation Me { get; } = new Relation(e => new[] { e });

        public Relation Children(Func<UIElement, bool> filter)
        {
            var p = pick;
            return new Relation(e => p(e).SelectMany(x => x.Children).Where(filter));
        }

        internal IEnumerable<UIElement> Select(UIElement owner) => pick(owner);
    }
}

namespace CPF.Styling
{
    public class Setters : IEnumerable<KeyValuePair<string, object>>
    {
        readonly List<KeyValuePair<string, object>> list = new List<KeyValuePair<string, object>>();
        public void Add(string propertyName, object value) => list.Add(new KeyValuePair<string, object>(propertyName, value));
        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    public class Trigger
    {
        public Trigger() { }

        public Trigger(string property, Relation targetRelation, object propertyConditions = null)
        {
            Property = property;
            TargetRelation = targetRelation;
            PropertyConditions = propertyConditions;
        }

        public string Property { get; set; }
        public Relation TargetRelation { get; set; } = Relation.Me;
        /// <summary>The value the property must have; null means true.</summary>
        public object PropertyConditions { get; set; }
        public Setters Setters { get; } = new Setters();

        internal bool Matches(object value) => PropertyConditions == null ? value is bool b && b : Equals(PropertyConditions, value);
    }

    /// <summary>The triggers of one element, watched through its property changes.</summary>
    public class Triggers : IEnumerable<Trigger>
    {
        readonly UIElement owner;
        readonly List<Trigger> list = new List<Trigger>();
        readonly Dictionary<(Trigger, UIElement, string), object> saved = new();

        internal Triggers(UIElement owner)
        {
            this.owner = owner;
            owner.PropertyChanged += (s, e) =>
            {
                foreach (var t in list.Where(t => t.Property == e.PropertyName).ToArray()) Apply(t, e.NewValue);
            };
        }

        public void Add(Trigger trigger)
        {
            list.Add(trigger);
            Apply(trigger, owner.GetPropertyValue(trigger.Property));
        }

        void Apply(Trigger t, object value)
        {
            foreach (var target in (t.TargetRelation ?? Relation.Me).Select(owner).ToArray())
            {
                foreach (var setter in t.Setters)
                {
                    var key = (t, target, setter.Key);
                    if (t.Matches(value))
                    {
                        if (!saved.ContainsKey(key)) saved[key] = target.GetPropertyValue(setter.Key);
                        target.SetPropertyValue(setter.Key, setter.Value);
                    }
                    else if (saved.Remove(key, out var old))
                    {
                        target.SetPropertyValue(setter.Key, old);
                    }
                }
            }
        }

        public IEnumerator<Trigger> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }
}
