/*
 * Holds constant strings; OcName is the Resources path from which LoadData loads its item JSON.
 */
using UnityEngine;

public class AllString
{
    public const string _s = "";
    public const string OcName = "垃圾计划";
}
