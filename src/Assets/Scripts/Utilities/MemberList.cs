using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

// This class outputs all public leaderboards and acchievements
public static class MemberList
{
    public static List<T> GetPublicMembersOfType<T>(object obj)
    {
        List<T> result = new List<T>();

        // Get fields
        System.Type type = obj.GetType();
        // Fields are read from the runtime type, so fields declared on subclasses are included.
        FieldInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetField);

        foreach (FieldInfo info in fields)
        {
            // Only fields of the requested type
            if (!typeof(T).IsAssignableFrom(info.FieldType))
                continue;

            // A field that holds null is added as a null entry rather than skipped.
            result.Add((T)info.GetValue(obj));
        }

        return result;
    }
}
