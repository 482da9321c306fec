/*
 * Holds loading-status flags and string lists for lobbies, tables and in-app data, and exposes
 * them through Singleton<LoadAssets>. It declares only public fields and no methods, so it keeps
 * no loading logic of its own. Other code sets these values and reads them back.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoadAssets : Singleton<LoadAssets>
{

    //check load status
    public bool Isvr500Downloaded;
    public bool Isvrnl1000Downloaded;
    public bool Isvrnl1crDownloaded;
    public bool Isvrnl25LakhDownloaded;
    public bool Isvrnl50LakhDownloaded;
    public bool Isplaynow500Downloaded;
    public bool Isplaynow200Downloaded;
    public bool Isnolimit5CrDownloaded;
    public bool Isnolimit5LDownloaded;
    public bool Isnolimit50000Downloaded;
    public bool Isnolimit5000Downloaded;
    public bool Isnolimit1000Downloaded;
    public bool Isnolimit500Downloaded;
    public bool Isnolimit200Downloaded;
    public bool IsInAppDownloaded;
    public bool IslobbysDownloaded;

    public string inappdata;
    public List<string> lobbys;
    public List<string> nolimit1000;
    public List<string> nolimit200;
    public List<string> nolimit500;
    public List<string> nolimit5000;
    public List<string> nolimit50000;
    public List<string> nolimit5Cr;
    public List<string> nolimit5L;
    public List<string> playnow200;
    public List<string> playnow500;
    public List<string> vr500;
    public List<string> vrnl1000;
    public List<string> vrnl1cr;
    public List<string> vrnl25Lakh;
    public List<string> vrnl50Lakh;
    public bool IsInApp;
}
