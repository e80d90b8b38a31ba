namespace Brimerix.Swig.common {
public enum level_enum_spdlog {
  trace = 0,
  debug = 1,
  info = 2,
  warn = 3,
  err = 4,
  critical = 5,
  off = 6
}

public enum FocusAssistProfile {
  /// <summary>
  /// Negative values are error results, not modes, so a check for a real profile needs value &gt;=
  /// 0.
  /// </summary>
  not_supported = -2,
  failed = -1,
  off = 0,
  priority_only = 1,
  alarms_only = 2
}

}
