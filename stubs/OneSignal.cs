// Stand-in for the OneSignal push-notification plug-in: only the log-level enum that
// OneSignalPlatform's SetLogLevel signature names.
public class OneSignal
{
    public enum LOG_LEVEL
    {
        NONE,
        FATAL,
        ERROR,
        WARN,
        INFO,
        DEBUG,
        VERBOSE
    }
}
