// Stand-in for the IL2CPP interop layer (Il2CppSystem and UnhollowerBaseLib), which does not run here:
// the game's boxed object, list and struct array, as plain .NET types.
namespace Il2CppSystem
{
    public class Object
    {
        private readonly object m_value;

        public Object(object value)
        {
            m_value = value;
        }

        public static implicit operator Object(string value) => new Object(value);

        public override string ToString() => m_value.ToString();
    }
}

namespace Il2CppSystem.Collections.Generic
{
    public class List<T> : System.Collections.Generic.List<T>
    {
    }
}

namespace UnhollowerBaseLib
{
    /// <summary>
    /// No elements here, unlike UnhollowerBaseLib's array.
    /// </summary>
    public class Il2CppStructArray<T> where T : unmanaged
    {
    }
}
