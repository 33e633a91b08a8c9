/*
 * Exception with only a parameterless constructor, so it carries the default Exception message.
 */
using System;

namespace SydaTia
{
    public class ViewNotFoundException : Exception
    {
        public ViewNotFoundException()
        { }
    }
}
