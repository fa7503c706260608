using System;

namespace Assets.DRASAVEL._Script._Dal
{
    public static class General
    {
        /// <summary>
        /// The value of the enum member named name, as int.
        /// </summary>
        public static int Query_Value(Type enumType, string name)
        {
            return (int)Enum.Parse(enumType, name);
        }
    }
}
