/*
 * Converts a Friend to and from a string-keyed dictionary, using the same five keys in both
 * directions, so an exported dictionary imports back into the same fields.
 */
using UnityEngine;
using System.Collections.Generic;

public static class ExtensionMethods
{
    public static Dictionary<string, object> ExportToDictionary(this CSBackEnd.ClientModels.Friend f)
    {
        return new Dictionary<string, object>()
                    {
                        {"id",f.id},
                        {"be_id",f.beuid},
                        {"name", f.name},
                        {"fb_id", f.fbid},
                        {"social_id", f.gpuid}
                    };
    }

    /// <summary>
    /// Only keys that are present are applied; other fields keep their values. id goes through
    /// ToString and int.Parse, so a boxed number or a numeric string both work. The other values
    /// must be strings or null, otherwise the cast throws.
    /// </summary>
    public static void ImportFromDat(this CSBackEnd.ClientModels.Friend f, Dictionary<string, object> d)
    {
        if (d.ContainsKey("id"))
            f.id = int.Parse(d["id"].ToString());
        if (d.ContainsKey("be_id"))
            f.beuid = (string)d["be_id"];
        if (d.ContainsKey("name"))
            f.name = (string)d["name"];
        if (d.ContainsKey("fb_id"))
            f.fbid = (string)d["fb_id"];
        if (d.ContainsKey("social_id"))
            f.gpuid = (string)d["social_id"];
    }
}
