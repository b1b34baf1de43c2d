/*
 * Reads and writes a named property on any object through reflection by invoking its get_ or set_
 * accessor method by name, including non-public accessors. It also reports the property's type
 * from the getter's return type.
 */
using System;
using System.Reflection;

namespace GalleNia.SEControls.SEPropertyGrid
{
    class SEAttributeReflection
    {

        public static void SetValue(object obj, string attr, object value)
        {
            object[] param = { value};
            obj.GetType().InvokeMember( "set_" + attr,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.InvokeMethod
                ,null, obj, param);
        }
        public static object GetValue(object obj,string attr)
        {
            return obj.GetType().InvokeMember("get_"+attr,
                BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.InvokeMethod,null,obj,null);

        }
        public static Type GetType(object obj, string attr)
        {
            // GetMethod with only a name searches public methods, so this needs a public getter
            // even though the other two methods also accept non-public ones.
            return obj.GetType().GetMethod("get_" + attr).ReturnParameter.ParameterType;
        }
    }
}
