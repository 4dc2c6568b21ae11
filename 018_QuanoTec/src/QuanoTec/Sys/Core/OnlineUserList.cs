/*
 * Tracks logged-in user sessions in three application-wide dictionaries stored under resource
 * keys. One is keyed by user serial number, one by session ID, and one holds session IDs flagged
 * as kicked out. A single shared instance serves all callers. When Config.checkProjectVersion is
 * on, Add evicts an older session for the same serial number and flags it, and GetKickOut later
 * reports and clears that flag once. FilterList runs periodically through CheckOnlineUser and
 * drops sessions whose keep-alive time has aged out. Clear and Remove delete entries from both
 * maps under the application lock.
 */
using System;
using System.Collections.Generic;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Util.Com;
using Core2;
using com.jalvanix.ixritec.appcom.common.framework;

namespace QuanoTec.Sys.Core
{
    public class OnlineUserList
    {
        private static readonly OnlineUserList instance = new OnlineUserList();

        private const string KickOutSessionKey = "KickOutSessionKey";

        private const string OnlineSessionKey = "OnlineSessionKey";

        private const string OnlineUserListKey = "OnlineUserList";

        /// <summary>
        /// Starts at construction time, so the first periodic cleanup waits a full interval after
        /// startup.
        /// </summary>
        private DateTime checkOnlineUserTime = DateTime.Now;

        public DateTime CheckOnlineUserTime
        {
            get
            {
                return this.checkOnlineUserTime;
            }
            set
            {
                this.checkOnlineUserTime = value;
            }
        }

        public static OnlineUserList Instance
        {
            get
            {
                return OnlineUserList.instance;
            }
        }

        private OnlineUserList()
        {
        }

        /// <summary>
        /// Does nothing when httpContext is null. The maps are created lazily under the lock, so
        /// the first Add on a fresh application sets them up.
        /// </summary>
        public void Add(ZmActiveContext httpContext, UserSession uSession)
        {
            if (httpContext != null)
            {
                ApplicationStatic.Application.Lock();
                Dictionary<string, UserSession> dictionary = ApplicationStatic.Application[ResourceKeys.avuy()] as Dictionary<string, UserSession>;
                if (dictionary == null)
                {
                    dictionary = new Dictionary<string, UserSession>();
                    ApplicationStatic.Application[ResourceKeys.avuy()] = dictionary;
                }
                Dictionary<string, UserSession> dictionary2 = ApplicationStatic.Application[ResourceKeys.avuz()] as Dictionary<string, UserSession>;
                if (dictionary2 == null)
                {
                    dictionary2 = new Dictionary<string, UserSession>();
                    ApplicationStatic.Application[ResourceKeys.avuz()] = dictionary2;
                }
                // One session per serial number. A new login for a serial that is already online
                // replaces the old session in both maps and flags the old session ID as kicked
                // out. It also logs the eviction using the old session's user details and the new
                // session's project.
                if (Config.checkProjectVersion && dictionary.ContainsKey(uSession.CurrentUser.SerialNo))
                {
                    UserSession userSession = dictionary[uSession.CurrentUser.SerialNo];
                    dictionary2.Remove(userSession.SessionID);
                    Dictionary<string, bool> dictionary3 = ApplicationStatic.Application[ResourceKeys.avva()] as Dictionary<string, bool>;
                    if (dictionary3 == null)
                    {
                        dictionary3 = new Dictionary<string, bool>();
                        ApplicationStatic.Application[ResourceKeys.avva()] = dictionary3;
                    }
                    // The flag stays until GetKickOut consumes it for that session ID.
                    dictionary3[userSession.SessionID] = true;
                    dictionary[uSession.CurrentUser.SerialNo] = uSession;
                    dictionary2[uSession.SessionID] = uSession;
                    string uMessage = ResourceKeys.avvb();
                    Logger.Instance.Enqueue(uMessage, LogType.UserSecurity, userSession.RemoteIP, LogEventCode.EventCodeInternal13, userSession.CurrentUser.UserID, userSession.CurrentUser.SerialNo, uSession.ProjectId, false);
                }
                else
                {
                    // With checkProjectVersion on, the serial is known to be absent in this
                    // branch, so Add cannot throw on a duplicate key.
                    if (Config.checkProjectVersion)
                    {
                        dictionary.Add(uSession.CurrentUser.SerialNo, uSession);
                    }
                    if (dictionary2.ContainsKey(uSession.SessionID))
                    {
                        dictionary2[uSession.SessionID] = uSession;
                        if (dictionary.ContainsKey(uSession.CurrentUser.SerialNo))
                        {
                            dictionary.Remove(uSession.CurrentUser.SerialNo);
                        }
                    }
                    else
                    {
                        dictionary2.Add(uSession.SessionID, uSession);
                    }
                }
                ApplicationStatic.Application.UnLock();
            }
        }

        /// <summary>
        /// Runs cleanup at most once per interval. The elapsed minutes are compared with
        /// Config.retryCount. For example, with retryCount 5 and 6 minutes elapsed, the timestamp
        /// resets, expired sessions are purged, and the method returns true. At 4 minutes it
        /// returns false and does nothing.
        /// </summary>
        public bool CheckOnlineUser(ZmActiveContext httpContext, int projectId)
        {
            TimeSpan timeSpan = new TimeSpan(DateTime.Now.Ticks - this.CheckOnlineUserTime.Ticks);
            if (timeSpan.TotalMinutes >= Config.retryCount)
            {
                this.CheckOnlineUserTime = DateTime.Now;
                this.FilterList(httpContext, false, projectId);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Logs out every session of one project. Matching keys are collected first and removed
        /// afterwards, because removing from a Dictionary while enumerating it throws
        /// InvalidOperationException.
        /// </summary>
        public void Clear(ZmActiveContext httpContext, int projectId)
        {
            if (httpContext != null)
            {
                ApplicationStatic.Application.Lock();
                Dictionary<string, UserSession> dictionary = ApplicationStatic.Application[ResourceKeys.avuy()] as Dictionary<string, UserSession>;
                if (dictionary != null)
                {
                    Dictionary<string, UserSession> dictionary2 = ApplicationStatic.Application[ResourceKeys.avuz()] as Dictionary<string, UserSession>;
                    if (dictionary2 != null)
                    {
                        List<string> list = new List<string>();
                        foreach (KeyValuePair<string, UserSession> current in dictionary2)
                        {
                            UserSession value = current.Value;
                            if (value.ProjectId == projectId)
                            {
                                list.Add(current.Key);
                                // Sessions with no user are removed without a log entry.
                                if (value.CurrentUser != null)
                                {
                                    string uMessage = ResourceKeys.avvb();
                                    Logger.Instance.Enqueue(uMessage, LogType.UserSecurity, value.RemoteIP, LogEventCode.EventCodeInternal13, value.CurrentUser.UserID, value.CurrentUser.SerialNo, projectId, false);
                                }
                            }
                        }
                        foreach (string current2 in list)
                        {
                            dictionary2.Remove(current2);
                        }
                    }
                    // The serial map is swept separately, since it may hold project sessions that
                    // are no longer in the session map.
                    List<string> list2 = new List<string>();
                    foreach (string current3 in dictionary.Keys)
                    {
                        if (dictionary[current3].ProjectId == projectId)
                        {
                            list2.Add(current3);
                        }
                    }
                    foreach (string current4 in list2)
                    {
                        dictionary.Remove(current4);
                    }
                }
                ApplicationStatic.Application.UnLock();
            }
        }

        /// <summary>
        /// A null session is reported as not online. Otherwise the check is by its session ID.
        /// </summary>
        public bool Exist(ZmActiveContext httpContext, UserSession uSession)
        {
            return uSession != null && this.Exist(httpContext, uSession.SessionID);
        }

        /// <summary>
        /// Looks the session ID up without taking the application lock. It returns false if there
        /// is no context or the map does not exist yet.
        /// </summary>
        public bool Exist(ZmActiveContext httpContext, string sessionID)
        {
            if (httpContext == null)
            {
                return false;
            }
            Dictionary<string, UserSession> dictionary = ApplicationStatic.Application[ResourceKeys.avuz()] as Dictionary<string, UserSession>;
            return dictionary != null && dictionary.ContainsKey(sessionID);
        }

        /// <summary>
        /// Removes expired sessions and, when returnList is true, returns the live sessions of
        /// projectId. A session is expired when its keep-alive time is at least
        /// Config.timeoutSeconds old, measured in minutes. Sessions with no keep-alive time never
        /// expire here. Null entries are skipped.
        /// </summary>
        public List<UserSession> FilterList(ZmActiveContext httpContext, bool returnList, int projectId)
        {
            List<UserSession> list = new List<UserSession>();
            if (httpContext != null)
            {
                Dictionary<string, UserSession> dictionary = ApplicationStatic.Application[ResourceKeys.avuz()] as Dictionary<string, UserSession>;
                if (dictionary == null)
                {
                    return list;
                }
                Dictionary<string, UserSession>.Enumerator enumerator = dictionary.GetEnumerator();
                List<UserSession> list2 = new List<UserSession>();
                while (enumerator.MoveNext())
                {
                    KeyValuePair<string, UserSession> current = enumerator.Current;
                    UserSession value = current.Value;
                    if (value != null)
                    {
                        if (value.UserKeepAliveTime.HasValue)
                        {
                            TimeSpan timeSpan = new TimeSpan(DateTime.Now.Ticks - value.UserKeepAliveTime.Value.Ticks);
                            if (timeSpan.TotalMinutes >= Config.timeoutSeconds)
                            {
                                // Expired sessions are only collected during enumeration, then
                                // removed in the loop below, so the dictionary is not modified
                                // while being walked.
                                list2.Add(value);
                                // An expired session is skipped, so it never appears in the
                                // returned list.
                                continue;
                            }
                        }
                        if (returnList)
                        {
                            current = enumerator.Current;
                            if (current.Value.ProjectId == projectId)
                            {
                                list.Add(current.Value);
                            }
                        }
                    }
                }
                for (int i = list2.Count - 1; i >= 0; i--)
                {
                    UserSession userSession = list2[i];
                    if (userSession.CurrentUser != null)
                    {
                        string uMessage = ResourceKeys.avvc();
                        // The logout is logged under the projectId argument, not the session's own
                        // project.
                        Logger.Instance.Enqueue(uMessage, LogType.UserSecurity, userSession.RemoteIP, LogEventCode.EventCodeInternal14, userSession.CurrentUser.UserID, userSession.CurrentUser.SerialNo, projectId, true);
                    }
                    // The string overload takes the lock per removal and clears both the serial
                    // and session entries.
                    this.Remove(httpContext, userSession.SessionID);
                }
            }
            return list;
        }

        /// <summary>
        /// Returns null when there is no context, no map yet, or no entry for the ID.
        /// </summary>
        public UserSession Get(ZmActiveContext httpContext, string sessionID)
        {
            if (httpContext != null)
            {
                Dictionary<string, UserSession> dictionary = ApplicationStatic.Application[ResourceKeys.avuz()] as Dictionary<string, UserSession>;
                if (dictionary == null)
                {
                    return null;
                }
                if (dictionary.ContainsKey(sessionID))
                {
                    return dictionary[sessionID];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true only once per flagged session. The flag is removed on that first read, so
        /// later calls return false.
        /// </summary>
        public bool GetKickOut(ZmActiveContext httpContext, string sessionID)
        {
            Dictionary<string, bool> dictionary = ApplicationStatic.Application[ResourceKeys.avva()] as Dictionary<string, bool>;
            if (dictionary != null && dictionary.ContainsKey(sessionID))
            {
                ApplicationStatic.Application.Lock();
                dictionary.Remove(sessionID);
                ApplicationStatic.Application.UnLock();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Needs a session with a current user, because the serial map is keyed by that user's
        /// serial number. Both entries are removed only if the session ID is still listed.
        /// </summary>
        public void Remove(ZmActiveContext httpContext, UserSession uSession)
        {
            if (httpContext != null && uSession != null && uSession.CurrentUser != null)
            {
                ApplicationStatic.Application.Lock();
                Dictionary<string, UserSession> dictionary = ApplicationStatic.Application[ResourceKeys.avuy()] as Dictionary<string, UserSession>;
                if (dictionary != null)
                {
                    Dictionary<string, UserSession> dictionary2 = ApplicationStatic.Application[ResourceKeys.avuz()] as Dictionary<string, UserSession>;
                    if (dictionary2 != null)
                    {
                        if (dictionary2.ContainsKey(uSession.SessionID))
                        {
                            dictionary.Remove(uSession.CurrentUser.SerialNo);
                            dictionary2.Remove(uSession.SessionID);
                        }
                    }
                }
                ApplicationStatic.Application.UnLock();
            }
        }

        /// <summary>
        /// Each early exit releases the lock before returning. The result is true whenever the ID
        /// is listed. If that entry has no session or no user, nothing is removed but true is still
        /// returned.
        /// </summary>
        public bool Remove(ZmActiveContext httpContext, string sessionID)
        {
            if (httpContext == null)
            {
                return false;
            }
            ApplicationStatic.Application.Lock();
            Dictionary<string, UserSession> dictionary = ApplicationStatic.Application[ResourceKeys.avuy()] as Dictionary<string, UserSession>;
            if (dictionary == null)
            {
                ApplicationStatic.Application.UnLock();
                return false;
            }
            Dictionary<string, UserSession> dictionary2 = ApplicationStatic.Application[ResourceKeys.avuz()] as Dictionary<string, UserSession>;
            if (dictionary2 == null)
            {
                ApplicationStatic.Application.UnLock();
                return false;
            }
            bool result = false;
            if (dictionary2.ContainsKey(sessionID))
            {
                UserSession userSession = dictionary2[sessionID];
                if (userSession != null && userSession.CurrentUser != null)
                {
                    dictionary.Remove(userSession.CurrentUser.SerialNo);
                    dictionary2.Remove(userSession.SessionID);
                }
                result = true;
            }
            ApplicationStatic.Application.UnLock();
            return result;
        }
    }
}
