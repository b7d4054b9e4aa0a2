/*
 * Sends HTTP GET requests to the game server by appending a path to protocol and host. Send and
 * Send2 store their request in the static file or file2 and yield it, so a coroutine that yields
 * them resumes when the download finishes and then reads that field. voidSend starts a request and
 * keeps no reference to it.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Server : MonoBehaviour
{
    [NonSerialized]
    public static string host = "game-server.example";

    [NonSerialized]
    public static string protocol = "http://";

    [NonSerialized]
    public static float loading;

    [NonSerialized]
    public static bool isConnect;

    [NonSerialized]
    public static string isConnectText;

    [NonSerialized]
    public static bool isSet;

    /// <summary>
    /// Replaced by each Send call, so a response must be read before the next Send starts.
    /// </summary>
    [NonSerialized]
    public static WWW file;

    [NonSerialized]
    public static WWW file2;

    public static IEnumerator Send(string data)
    {
        file = new WWW(protocol + host + data);
        yield return file;
    }

    public static IEnumerator Send2(string data)
    {
        file2 = new WWW(protocol + host + data);
        yield return file2;
    }

    public static void voidSend(string data)
    {
        new WWW(protocol + host + data);
    }

    private static object wait(float load)
    {
        loading = load;
        return null;
    }
}
