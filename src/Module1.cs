using System;

/// <summary>
/// The code's own hidden constants, looked up by key. Nothing here decodes them: every lookup
/// throws, so the 42 loader that reads through them cannot work.
/// </summary>
internal static class Module1
{
    public static T gt<T>(int key) => throw new NotSupportedException($"Module1.gt({key})");

    public static T gu<T>(int key) => throw new NotSupportedException($"Module1.gu({key})");

    public static T gv<T>(int key) => throw new NotSupportedException($"Module1.gv({key})");

    public static T gw<T>(int key) => throw new NotSupportedException($"Module1.gw({key})");

    public static T gx<T>(int key) => throw new NotSupportedException($"Module1.gx({key})");
}
