// Stand-in for the Unity engine (UnityEngine): the attributes that scripts put on their classes and fields
// (plain markers; RequireComponent is honoured by AddComponent, SerializeField by Instantiate and Resources.Load).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type[] m_Types;
        public RequireComponent(Type requiredComponent) { m_Types = new[] { requiredComponent }; }
    }
}
