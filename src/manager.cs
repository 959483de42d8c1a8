/*
 * Keeps the chosen tray, cone, crushed-ice design and level in static fields, so any script can
 * set or read them through paired methods; unset strings read as null and the level as zero.
 */
using UnityEngine;

public class manager : MonoBehaviour
{
    static string trayname;
    static string coneName;
    static string crushedIceDesign;
    static int newLevel;
    public static void settrayname(string tray)
    {
        trayname = tray;
    }
    public static string gettray()
    {
        return trayname;
    }
    public static void setConeName(string cone)
    {
        coneName = cone;
    }
    public static string getConeName()
    {
        return coneName;
    }
    public static void setIce(string ice)
    {
        crushedIceDesign = ice;
    }
    public static string getIce()
    {
        return crushedIceDesign;
    }
    public static void setLevel(int i)
    {
        newLevel = i;
    }
    public static int getLevel()
    {
        return newLevel;
    }
}
