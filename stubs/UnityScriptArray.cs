// Stand-in for UnityScript.Lang.Array, UnityScript's growable array: the members that
// PersonShootingController.loadScore calls.
using System;
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        private readonly List<object> items = new List<object>();

        public static implicit operator Array(string[] builtin)
        {
            var array = new Array();
            array.items.AddRange(builtin);
            return array;
        }

        public void push(object value) => items.Add(value);

        /// <summary>A built-in array of the given element type holding the items.</summary>
        public System.Array ToBuiltin(Type type)
        {
            var builtin = System.Array.CreateInstance(type, items.Count);
            System.Array.Copy(items.ToArray(), builtin, items.Count);
            return builtin;
        }
    }
}
