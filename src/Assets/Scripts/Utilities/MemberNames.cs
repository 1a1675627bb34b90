using UnityEngine;
using System.Reflection;

// This class recognizes fields in the form:
//  public BridgeLeaderboard foobar;
// and sets its names to "foobar"
public static class MemberNames
{
    public static void Set<T>(T obj)
    {
        // Get fields
        System.Type type = typeof(T);
        // This uses typeof(T), the static type, so a call through a base-typed reference misses
        // fields declared only on subclasses.
        FieldInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetField);

        foreach (FieldInfo info in fields)
        {
            // Only named members like leaderboards and achievements
            if (!typeof(IMemberName).IsAssignableFrom(info.FieldType))
                continue;

            IMemberName memberName = (IMemberName)info.GetValue(obj);
            // Each matching field must hold an instance, or this throws NullReferenceException.
            memberName.MemberName = info.Name;
        }
    }
}
