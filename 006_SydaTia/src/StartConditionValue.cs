/*
 * Four start conditions, numbered 0 to 3; Key is the default value.
 */
using System;
using System.Xml.Serialization;

namespace SydaTia
{
    public enum StartConditionValue
    {
        Key = 0,
        PC = 1,
        DateTime = 2,
        Formula = 3
    }
}
