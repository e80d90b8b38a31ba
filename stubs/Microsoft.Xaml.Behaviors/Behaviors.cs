// Stand-in for the two members of the Microsoft.Xaml.Behaviors package that MagicMove's MainView
// names (the package is not served here). They carry nothing and run nothing.
using System;

namespace Microsoft.Xaml.Behaviors
{
    /// <summary>
    /// The base of the triggers.
    /// </summary>
    public abstract class TriggerBase
    {
    }

    /// <summary>
    /// Names the trigger type used by default for a target type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class DefaultTriggerAttribute : Attribute
    {
        public DefaultTriggerAttribute(Type targetType, Type triggerType, object parameter)
        {
        }
    }
}
