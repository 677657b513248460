/// <summary>
/// Logging entry point taking a message and optionally an object; both overloads return without
/// using their arguments.
/// </summary>
public static class LogToGUI
{
    public static void Log(object newLog)
    {
    }

    public static void Log(object newLog, object obj)
    {
    }
}
