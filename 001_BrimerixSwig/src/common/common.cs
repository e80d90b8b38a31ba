/*
 * Defines log-level and focus-assist enums and a static class forwarding logger settings and log
 * calls to native code, passing enums as integers.
 */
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

/// <summary>
/// Negative values mark cases where no profile was read: unsupported or a failed query.
/// </summary>
public enum FocusAssistProfile {
  not_supported = -2,
  failed = -1,
  off = 0,
  priority_only = 1,
  alarms_only = 2
}

}

namespace Brimerix.Swig.common {
/// <summary>
/// Module class of the common library: the native logger's settings and entry points, and the
/// focus assist state.
/// </summary>
public class Common {
  /// <summary>
  /// Settings are write-only; each setter passes the value straight to native code, so nothing can
  /// be read back here.
  /// </summary>
  public static string log_name_prefix {
    set {
      CommonPINVOKE.log_name_prefix_set(value);
    }
  }

  public static bool log_enable_private {
    set {
      CommonPINVOKE.log_enable_private_set(value);
    }
  }

  /// <summary>
  /// Sent as its integer, so trace is 0, off is 6.
  /// </summary>
  public static level_enum_spdlog log_level {
    set {
      CommonPINVOKE.log_level_set((int)value);
    }
  }

  public static string log_header {
    set {
      CommonPINVOKE.log_header_set(value);
    }
  }

  public static string log_folder {
    set {
      CommonPINVOKE.log_folder_set(value);
    }
  }

  public static void log(level_enum_spdlog level, string tag, string line) {
    CommonPINVOKE.log((int)level, tag, line);
  }

  public static void logPrivate(level_enum_spdlog level, string tag, string line) {
    CommonPINVOKE.logPrivate((int)level, tag, line);
  }

  public static FocusAssistState getFocusAssistState() {
    return (FocusAssistState)CommonPINVOKE.getFocusAssistState();
  }

}

}
