/*
 * Declares a parameterless, void-returning delegate type for the settings code.
 */
using System;

namespace CALREBEX.Settings
{
    public delegate void Action();
}
