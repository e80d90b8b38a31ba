/*
 * Lists focus assist modes, using negative values for unsupported or failed states.
 */
namespace Brimerix.Swig.common
{
	public enum FocusAssistState
	{
		not_supported = -2,
		failed = -1,
		off = 0,
		priority_only = 1,
		alarms_only = 2,
	}

}
