/*
 * Lets code attach named values to any object without changing its type. A static table maps a
 * weak reference to each target onto a name-to-value dictionary. Every public method finds the
 * target's entry through GetKey, which matches by reference identity and drops entries whose
 * target has been collected. The setter and getters create an empty entry when none exists; the
 * removers do not.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ContractOne.UI.Extensions
{
    public static class AttachedPropertyExtensions
    {
        /// <summary>
        /// WeakReference does not override equality, so keys cannot be found by hashing the target;
        /// GetKey scans them one by one.
        /// </summary>
        private static readonly Dictionary<WeakReference, Dictionary<string, object>> Values = new();

        /// <summary>
        /// Returns the live key whose Target is the same instance as target, since == on object
        /// compares references. When nothing matches it returns null if doNotAdd is set, and
        /// otherwise adds a new key with an empty property dictionary.
        /// </summary>
        private static WeakReference GetKey(object target, bool doNotAdd = false)
        {
            // Collected keys are gathered here and removed in the finally block, because removing
            // from Values while enumerating its Keys would throw.
            List<WeakReference> dead = new List<WeakReference>();
            try
            {
                foreach (WeakReference aux in Values.Keys)
                {
                    if (!aux.IsAlive)
                    {
                        dead.Add(aux);
                    }
                    else
                    {
                        if (aux.Target == target)
                            return aux;
                    }
                }

                if (doNotAdd) return null;

                WeakReference result = new WeakReference(target);
                Values.Add(result, new Dictionary<string, object>());
                return result;
            }
            finally
            {
                foreach (WeakReference aux in dead)
                {
                    Values.Remove(aux);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static void SetAttachedProperty(this object target, string name, object value)
        {
            WeakReference key = GetKey(target);
            // GetKey without doNotAdd always leaves an entry for the key it returns, so this
            // indexer cannot miss.
            Dictionary<string, object> properties = Values[key];
            if (properties.ContainsKey(name))
            {
                properties[name] = value;
            }
            else
            {
                properties.Add(name, value);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static T GetAttachedProperty<T>(this object target, string name)
        {
            object aux = GetAttachedProperty(target, name);
            // A stored null and a missing name both give default(T). The cast unboxes exactly, so
            // a boxed int read as long throws InvalidCastException.
            return aux != null ? (T)aux : default(T);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static object GetAttachedProperty(this object target, string name)
        {
            // Reading creates an empty entry for a target never seen before, so a lookup alone
            // adds to the table.
            WeakReference key = GetKey(target);
            return Values[key].TryGetValue(name, out var result) ? result : null;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static void RemoveAttachedProperties(this object target)
        {
            // doNotAdd keeps the removers from creating an entry just to delete it.
            WeakReference key = GetKey(target, true);
            if (key != null)
            {
                Values.Remove(key);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static void RemoveAttachedProperty(this object target, string name)
        {
            WeakReference key = GetKey(target, true);
            if (key == null) return;
            Dictionary<string, object> properties = Values[key];
            properties.Remove(name);
        }
    }
}
