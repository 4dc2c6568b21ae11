/*
 * Holds one cookie's name, value, domain, path, optional expiry and two change flags, and converts
 * it to and from a ZmHash so cookie lists can travel inside the byte payloads built by
 * ZmServiceRequest. toJsonData and fromJsonData read and write the same ResourceKeys keys, so a
 * key changed in one must be changed in the other. ListToHashList and ListFormHashList apply them
 * to each element in turn.
 */
using System;
using System.Collections.Generic;

namespace com.jalvanix.ixritec.appcom.common.@framework;

using Core2;

public class ZmCookie
{
    private string name;

    private string cookieValue;

    private string domain;

    private string path;

    /// <summary>
    /// Null means no expiry was set. It is serialized as 0 ticks.
    /// </summary>
    private DateTime? expires;

    /// <summary>
    /// Set by ZmServiceRequest when it adds a new cookie rather than updating one. It is serialized
    /// along with the other fields.
    /// </summary>
    public bool IsCreate;

    /// <summary>
    /// Set by ZmServiceRequest each time the cookie is set or updated. It survives a serialization
    /// round trip.
    /// </summary>
    public bool IsDirty;

    public string Name
    {
        get
        {
            return name;
        }
        set
        {
            name = value;
        }
    }

    public string Value
    {
        get
        {
            return cookieValue;
        }
        set
        {
            cookieValue = value;
        }
    }

    public string Domain
    {
        get
        {
            return domain;
        }
        set
        {
            domain = value;
        }
    }

    public string Path
    {
        get
        {
            return path;
        }
        set
        {
            path = value;
        }
    }

    public DateTime? Expires
    {
        get
        {
            return expires;
        }
        set
        {
            expires = value;
        }
    }

    /// <summary>
    /// Copies the five cookie fields but not IsCreate or IsDirty, so both flags are false on the
    /// copy.
    /// </summary>
    internal ZmCookie Duplicate() => new()
    {
        Name = Name,
        Value = Value,
        Domain = Domain,
        Path = Path,
        Expires = Expires
    };

    public void toJsonData(ZmHash hash)
    {
        hash.Set(ResourceKeys.akez(), Name);
        // A missing expiry is written as 0. fromJsonData treats any value of 0 or less as no
        // expiry, so null survives the round trip.
        if (!Expires.HasValue)
        {
            hash.Set(ResourceKeys.aknr(), 0);
        }
        else
        {
            hash.Set(ResourceKeys.aknr(), Expires.Value.Ticks);
        }

        hash.Set(ResourceKeys.ajbj(), Value);
        hash.Set(ResourceKeys.akns(), Domain);
        hash.Set(ResourceKeys.aknt(), Path);
        hash.Set(ResourceKeys.aknu(), IsCreate);
        hash.Set(ResourceKeys.aknv(), IsDirty);
    }

    public void fromJsonData(ZmHash hash)
    {
        Name = hash.GetStringValue(ResourceKeys.akez());
        long longValue = hash.GetLongValue(ResourceKeys.aknr());
        if (longValue <= 0)
        {
            Expires = null;
        }
        else
        {
            // Rebuilds the DateTime from ticks alone. For example, a stored 638000000000000000
            // gives back the same instant, but any DateTimeKind is not kept.
            Expires = new DateTime(longValue);
        }

        Value = hash.GetStringValue(ResourceKeys.ajbj());
        Domain = hash.GetStringValue(ResourceKeys.akns());
        Path = hash.GetStringValue(ResourceKeys.aknt());
        IsCreate = hash.GetBoolValue(ResourceKeys.aknu());
        IsDirty = hash.GetBoolValue(ResourceKeys.aknv());
    }

    public static ZmHashList ListToHashList(List<ZmCookie> cookieList)
    {
        ZmHashList zmHashList = new();
        // A null or empty input gives an empty ZmHashList, never null.
        if (cookieList != null && cookieList.Count > 0)
        {
            foreach (var cookie in cookieList)
            {
                ZmHash zmHash = new();
                cookie.toJsonData(zmHash);
                zmHashList.Add(zmHash);
            }
        }

        return zmHashList;
    }

    public static List<ZmCookie> ListFormHashList(ZmHashList hashlist)
    {
        List<ZmCookie> list = new();
        // A null or empty input gives an empty list, never null. Each hash becomes a new cookie,
        // including its flags.
        if (hashlist != null && hashlist.Count > 0)
        {
            foreach (ZmHash item in hashlist)
            {
                ZmCookie zmCookie = new();
                zmCookie.fromJsonData(item);
                list.Add(zmCookie);
            }
        }

        return list;
    }
}
