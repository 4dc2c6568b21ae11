/*
 * Implements a sample OAuth 2 authorization server whose authorization codes, access tokens and
 * refresh tokens are all kept as hashes in Storage.CacheAccess, each keyed by its own token
 * string. On the authorize side, getAuthorizeParams validates the query and reports either success
 * or a redirect carrying an error, and finishClientAuthorization then issues a code and/or token
 * and builds the redirect URL. On the token side, checkGrantAccessToken validates a grant against
 * the stored records before createAccessToken issues new tokens. For protected resources,
 * verifyAndGetAccessToken, isVerifyAndAccessTokenOk and showVerifyAccessTokenError check a
 * presented token and answer failures. The virtual get/set methods are the storage hooks a
 * subclass can replace.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using System;
using System.Collections.Generic;

namespace com.jalvanix.ixritec.appcom.common.framework
{
    /**
     * OAuth DEMOのサンプルです。
     * これを参考にOAuthServerを構築して下さい。
     * 基本としては
     * create～～ TOKENデータを作成する
     * get～～tokenというのが保存データを読みとるため関数です。
     * set～～tokenというのが保存データを保存するため関数です。
     * 
     * 各用途はサンプルを見てください。
     *
     */
    public class DefaultOAuth
    {

        /// <summary>
        /// Returns the record that setAccessToken cached under the token string itself;
        /// verifyAndGetAccessToken treats null or an empty hash as an unknown token.
        /// </summary>
        public virtual ZmHash getAccessToken(string access_token)
        {
            return Storage.CacheAccess.GetHash(access_token);
        }

        /** {@inheritDoc} */
        public virtual void setAccessToken(string access_token, string client_id, ZmHash session, int expires, string scope)
        {
            // The token string is both the cache key and a value inside the record, so
            // verifyAndGetAccessToken can check that the stored token matches the presented one;
            // expires is an absolute Unix time in seconds, as computed by createAccessToken.
            ZmHash objHash = new ZmHash();
            objHash.Add(UrlData.sACCESS_TOKEN, access_token);
            objHash.Add(UrlData.sCLIENT_ID, client_id);
            objHash.Add(UrlData.sEXPIRES, expires);
            objHash.Add(UrlData.sSCOPE, scope);
            objHash.Add(UrlData.sSESSION, session);
            Storage.CacheAccess.SetHash(access_token, objHash);
        }

        /** {@inheritDoc} 
         * オーバーライドして対応 対応の grant_type
         * (authorization_code,password)
         * */
        protected virtual ZmStringList getSupportedGrantTypes()
        {
            // checkGrantAccessToken rejects any grant_type not in this list, and createAccessToken
            // issues refresh tokens only while the refresh grant type is listed, so an override
            // that drops it also stops refresh-token issuing.
            var objList = new ZmStringList();
            objList.AddRange(
                UrlData.sGRANT_TYPE_AUTHORIZATION_CODE,
                UrlData.sGRANT_TYPE_IMPLICIT,
                UrlData.sGRANT_TYPE_PASSWORD,
                UrlData.sGRANT_TYPE_CLIENT_CREDENTIALS,
                UrlData.sGRANT_TYPE_REFRESH_TOKEN,
                UrlData.sGRANT_TYPE_NONE
            );
            return objList;
        }

        protected virtual ZmStringList getSupportedAuthResponseTypes()
        {
            // getAuthorizeParams rejects any response_type not in this list, and
            // finishClientAuthorization branches on these three values: code, token, or both
            // together.
            var objList = new ZmStringList();
            objList.AddRange(
                UrlData.sRESPONSE_TYPE_AUTH_CODE,
                UrlData.sRESPONSE_TYPE_ACCESS_TOKEN,
                UrlData.sRESPONSE_TYPE_AUTH_AND_ACCESS
            );
            return objList;
        }


        protected ZmStringList getSupportedScopes()
        {
            var objList = new ZmStringList();
            return objList;
        }
        //+------------------------------------------------------+
        //	IS SUPPORTED SCOPE?
        //+------------------------------------------------------+

        /**
         * 指定 client_id が指定 response_typeで OAuth認証を実行可能かどうか状態を取得
         * 
         * @param client_id
         * @param response_type
         * @return
         */
        protected bool checkRestrictedAuthResponseType(string client_id, string response_type)
        {
            // Always true here, so no client is barred from any response type; when it returns
            // false, getAuthorizeParams answers with an access-denied redirect.
            return true;
        }

        /**
         * 指定 client_id が指定 grant_typeで OAuth認証を実行可能かどうか状態を取得
         * 
         * @param client_id
         * @param grant_type
         * @return
         */
        protected bool checkRestrictedGrantType(string client_id, string grant_type)
        {
            // Always true here, so every supported grant type is allowed for every client; when it
            // returns false, checkGrantAccessToken returns an access-denied error hash.
            return true;
        }

        /**
         * 指定の $code 認証コードを取得
         * 
         * @param string $code
         * @return
         */
        protected virtual ZmHash getAuthCode(string code)
        {
            // Codes share the same cache as the tokens and are keyed by the code string; null
            // means the code is unknown to checkGrantAccessToken.
            return Storage.CacheAccess.GetHash(code);
        }

        /**
         * 指定の $code 認証コードを保存
         * 
         * @param string $code
         * @return
         */
        protected virtual void setAuthCode(string code, string client_id, ZmHash session, string redirect_uri, int expires, string scope)
        {
            // The stored redirect_uri later serves as the required prefix of the redirect_uri sent
            // with the code exchange, and expires is absolute Unix seconds, which
            // finishClientAuthorization sets to now plus 60.
            ZmHash objHash = new ZmHash();
            objHash.Add(UrlData.sRESPONSE_TYPE_AUTH_CODE, code);
            objHash.Add(UrlData.sREDIRECT_URI, redirect_uri);
            objHash.Add(UrlData.sCLIENT_ID, client_id);
            objHash.Add(UrlData.sEXPIRES, expires);
            objHash.Add(UrlData.sSCOPE, scope);
            objHash.Add(UrlData.sSESSION, session);
            Storage.CacheAccess.SetHash(code, objHash);
        }

        /**
         * 指定の refresh_token のデータを取得
         * 
         * @param string $refresh_token
         * @return
         */
        protected virtual ZmHash getRefreshToken(string refresh_token)
        {
            return Storage.CacheAccess.GetHash(refresh_token);
        }

        /**
         * 指定の refresh_token のデータを保存
         * 
         * @param string $refresh_token
         * @return
         */
        protected virtual void setRefreshToken(string refresh_token, string client_id, string access_token, ZmHash session, int expires, string scope)
        {
            // The record keeps the access token it was issued alongside, plus the client, session,
            // scope and absolute expiry that checkGrantAccessToken checks on refresh.
            ZmHash objHash = new ZmHash();
            objHash.Add(UrlData.sGRANT_TYPE_REFRESH_TOKEN, refresh_token);
            objHash.Add(UrlData.sACCESS_TOKEN, access_token);
            objHash.Add(UrlData.sCLIENT_ID, client_id);
            objHash.Add(UrlData.sEXPIRES, expires);
            objHash.Add(UrlData.sSCOPE, scope);
            objHash.Add(UrlData.sSESSION, session);
            Storage.CacheAccess.SetHash(refresh_token, objHash);
        }

        /**
         * 指定の refresh_tokenを破棄する
         * @param refresh_token
         * @return
         */
        protected virtual void unsetRefreshToken(string refresh_token)
        {
            // Called by createAccessToken only during rotation, after the replacement refresh
            // token has been stored.
            Storage.CacheAccess.Remove(refresh_token);
        }
        //+------------------------------------------------------+
        //	auth
        //+------------------------------------------------------+

        /**
         * grant_type=none でのアクセス可否を取得
         * 
         * @param string $client_id
         * @return
         */
        protected bool checkNoneAccess(string client_id)
        {
            // Returns false, so the grant_type none branch of checkGrantAccessToken always ends in
            // an invalid_request error in this class.
            return false;
        }

        /**
         * デフォルトの認証レルムを取得
         * 
         * @return
         */
        protected string getDefaultAuthenticationRealm()
        {
            // Used by returnVerifyAndGetAccessTokenResult when the caller passes no realm.
            return UrlData.sDEFAULT_CLIENT_REALM;
        }

        //+------------------------------------------------------+
        //	auth
        //+------------------------------------------------------+	
        /**
         * tokenの有効期限の確認に利用する現在時刻
         * UNIX時間(秒)を返す
         * @return
         */
        public int getCurrentTime()
        {
            // Unix time in seconds; every expiry written (now plus a lifetime) and every expiry
            // check in this class uses this same clock.
            return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
        //+------------------------------------------------------+
        //	access_token verify
        //+------------------------------------------------------+	

        /**
         * HTTP header から指定OAuthに必要なアクセストークンを取得
         * @param $activeRequest
         * @param $scope
         * @param $realm
         * @return HashMap
         */
        public ZmHash verifyAndGetAccessToken(ZmActiveRequest activeRequest, string scope, bool exit_scope, string realm)
        {
            // The token is looked for in the query string first, and the cookie-aware lookup is
            // tried only when the query has none.
            string access_token = activeRequest.QueryString(UrlData.sACCESS_TOKEN);
            if (StringUtil.IsNullOrEmpty(access_token))
            {

                //GETパラメータになければCOOKIEを見てみます。
                access_token = activeRequest.QueryOrCookie(UrlData.sACCESS_TOKEN);
            }
            //header validate
            string httpHeaderData = getTokenHttpHeaderData(activeRequest);
            // When an Authorization header is present, its value replaces any token found in the
            // query or cookie.
            if (StringUtil.IsNullOrEmpty(httpHeaderData) == false)
            {
                if (StringUtil.IsNullOrEmpty(access_token) == false)
                {
                    returnErrorToken(UrlData.sINVALID_REQUEST, UrlData.sTOKEN_ERROR_MESSAGE_DUPLICATE, UrlData.sEMPTY_STRING).Add(UrlData.sRESPONSE_CODE, UrlData.STATUS_CODE_BADREQUEST);
                }
                httpHeaderData = StringUtil.Trim(httpHeaderData);
                // Drops the scheme word before the first space, so a header of "Bearer abc123"
                // leaves "abc123"; a header with no space is used whole as the token.
                int schemeEnd = httpHeaderData.IndexOf(' ');
                if (schemeEnd > -1)
                {
                    httpHeaderData = StringUtil.Trim(httpHeaderData.Substring(schemeEnd + 1));
                }
                access_token = httpHeaderData;
            }

            //1. 受信アクセストークン未確認
            if (StringUtil.IsNullOrEmpty(access_token))
            {
                // No token from any source gives a 400 result with a WWW-Authenticate-style
                // challenge, not a token record.
                return returnVerifyAndGetAccessTokenResult(UrlData.STATUS_CODE_BADREQUEST, realm, UrlData.sINVALID_REQUEST, UrlData.sTOKEN_ERROR_MESSAGE_REQ, null, scope);
            }

            //3.access_tokenがない
            ZmHash objToken = getAccessToken(access_token);
            // The cached record must exist, hold at least one entry and carry the same
            // access-token string under its own key; otherwise the result is 401.
            if (objToken == null || objToken.GetCount() < 1 || !StringUtil.Equal(objToken.GetStringValue(UrlData.sACCESS_TOKEN), access_token))
            {
                return returnVerifyAndGetAccessTokenResult(UrlData.STATUS_CODE_UNUATHORIZED, realm, UrlData.sERROR_FORBIDDEN, UrlData.sTOKEN_ERROR_MESSAGE_INVALID_TOKEN, null, scope);
            }

            //4. access_tokenの期限切れは401
            int expires = objToken.GetIntValue(UrlData.sEXPIRES);
            // An expiry of zero or less means the token never expires; with expires 1000 and a
            // current time of 1001, the token is reported expired with a 401.
            if (expires > 0 && getCurrentTime() > expires)
            {
                return returnVerifyAndGetAccessTokenResult(UrlData.STATUS_CODE_UNUATHORIZED, realm, UrlData.sTOKEN_ERROR_MESSAGE_EXPIRED_TOKEN, UrlData.sTOKEN_ERROR_MESSAGE_MAKE_NEW, null, scope);
            }
            // On success the stored token record itself is returned, holding client id, scope,
            // session and expiry, with no response-code entry.
            return objToken;
        }

        public bool isVerifyAndAccessTokenOk(ZmHash verifyHash)
        {
            // Error results from returnVerifyAndGetAccessTokenResult carry a status code, while a
            // success result is the stored token record written without one, so a code below 1 or
            // an explicit OK counts as success.
            return verifyHash.GetIntValue(UrlData.sRESPONSE_CODE) < 1 || verifyHash.GetIntValue(UrlData.sRESPONSE_CODE) == UrlData.STATUS_CODE_OK;
        }

        public void showVerifyAccessTokenError(ZmActiveRequest activeRequest, ZmHash verifyHash)
        {
            // The error message holds the challenge string built by
            // returnVerifyAndGetAccessTokenResult; when present it is also sent as the Location
            // header, and then the status is chosen from the stored code, with anything other than
            // 403 or 401 answered as 400.
            string errorUri = verifyHash.GetStringValue(UrlData.sRESPONSE_ERROR_MESSAGE);
            int code = verifyHash.GetIntValue(UrlData.sRESPONSE_CODE);
            if (StringUtil.IsNullOrEmpty(errorUri))
            {
                activeRequest.ResponseHsHash(verifyHash);
            }
            else
            {
                activeRequest.AddHeader(UrlData.sLOCATION, errorUri);
                activeRequest.ResponseHsHash(verifyHash);
            }
            if (code == UrlData.STATUS_CODE_FORBIDDEN){
			    activeRequest.WebForbidden();
            }else if(code == UrlData.STATUS_CODE_UNUATHORIZED){
			    activeRequest.WebUnauthorized();
            }else{
			    activeRequest.WebBadRequest();
            }

        }

        /**
         * 指定したDATA_KEYの要素が含まれるかどうか
         * @param $target
         * @param $dataKey
         * @return boolean
         */
        private bool contain(string target, string dataKey)
        {
            // True when target occurs anywhere inside dataKey; for example contain("read", "read
            // write") is true, while contain("admin", "read write") is false.
            return StringUtil.IndexOf(dataKey, target) > -1;
        }

        //+------------------------------------------------------+
        //	token process
        //+------------------------------------------------------+

        /**
         * 指定 activeRequestよりアクセストークンデータを取得
         * 
         * @param activeRequest
         * @param grant_type
         * @param client_id
         * @param scope
         * @param redirect_uri
         * @param code
         * @param refresh_token
         * @return
         */
        public ZmHash checkGrantAccessToken(ZmActiveRequest activeRequest, string grant_type, string client_id, string scope, string redirect_uri, string code, string refresh_token)
        {
            // Checks run in order (grant_type present, supported by this server, allowed for the
            // client) before any grant-specific validation, and each failure returns an error hash
            // instead of the success hash built below.
            if (StringUtil.IsNullOrEmpty(grant_type))
            {
                return returnErrorToken(UrlData.sINVALID_REQUEST, UrlData.sGRANT_MESSAGE_REQUIRE, UrlData.sEMPTY_STRING);
            }
            if (!getSupportedGrantTypes().Contains(grant_type))
            {
                return returnErrorToken(UrlData.sUNSUPPORTED_GRANT, UrlData.sEMPTY_STRING, UrlData.sEMPTY_STRING);
            }

            //サポートされたGRANT TYPEのみ対応
            if (!checkRestrictedGrantType(client_id, grant_type))
            {
                return returnErrorToken(UrlData.sERROR_ACCESS_DENIED, UrlData.sEMPTY_STRING, UrlData.sEMPTY_STRING);
            }
            bool isRefreshToken = false;
            string session_oauth_app_redirect_uri = UrlData.sEMPTY_STRING;

            ZmHash objHash = new ZmHash();
            // Every successful result carries this flag set to true; the grant-specific branches
            // only add data to it.
            objHash.Add(UrlData.PASS_CHECK_REDIRECT_URI, true);
            if (StringUtil.Equal(grant_type, UrlData.sGRANT_TYPE_AUTHORIZATION_CODE))
            {
                //認可
                if (StringUtil.IsNullOrEmpty(code))
                {
                    return returnErrorToken(UrlData.sINVALID_REQUEST, UrlData.sEMPTY_STRING, UrlData.sEMPTY_STRING);
                }
                // The authorization code must still be in the cache; the record found is returned
                // to the caller under the current-auth-data key.
                ZmHash objCodeData = getAuthCode(code);
                if (objCodeData == null)
                {
                    return returnErrorToken(UrlData.sINVALID_GRANT, UrlData.sEMPTY_STRING, UrlData.sEMPTY_STRING);
                }
                objHash.Add(UrlData.CURRENT_AUTH_DATA, objCodeData);

                if (StringUtil.IsNullOrEmpty(scope) == false)
                {
                    string code_scope = objCodeData.GetStringValue(UrlData.sSCOPE);
                    if (StringUtil.IsNullOrEmpty(scope) == false)
                    {
                        // A requested scope must appear within the scope stored with the code; an
                        // empty requested scope skips this check.
                        if (!contain(scope, code_scope))
                        {
                            return returnErrorToken(UrlData.sINVALID_GRANT, UrlData.sEMPTY_STRING, UrlData.sEMPTY_STRING);
                        }
                    }
                }

                string redirect_uri_base = objCodeData.GetStringValue(UrlData.sREDIRECT_URI);
                if (StringUtil.IsNullOrEmpty(redirect_uri_base) == false)
                {
                    //ドメインが含まれているかどうか
                    int redirect_uri_length = StringUtil.StrLength(redirect_uri_base);
                    // The redirect_uri sent now must start with the one stored with the code; with
                    // a stored "/cb", "/cb/done" passes, while "/c" is rejected as too short.
                    if (StringUtil.StrLength(redirect_uri) < redirect_uri_length || StringUtil.IndexOf(redirect_uri, redirect_uri_base) != 0)
                    {
                        return returnErrorToken(UrlData.sINVALID_GRANT, UrlData.sEMPTY_STRING, UrlData.sEMPTY_STRING);
                    }
                }

                //コードが不正
                if (objCodeData == null || client_id != objCodeData.GetStringValue(UrlData.sCLIENT_ID))
                {
                    return returnErrorToken(UrlData.sINVALID_GRANT, UrlData.sEMPTY_STRING, UrlData.sEMPTY_STRING);
                }
                //コードの有効期限が切れている
                if (objCodeData.GetIntValue(UrlData.sEXPIRES) < getCurrentTime())
                {
                    return returnErrorToken(UrlData.sTOKEN_ERROR_MESSAGE_EXPIRED_TOKEN, UrlData.sEMPTY_STRING, UrlData.sEMPTY_STRING);
                }
                // The code is removed after all checks pass, so each code can be exchanged only
                // once.
                Storage.CacheAccess.Remove(code);

            }
            else if (StringUtil.Equal(grant_type, UrlData.sGRANT_TYPE_IMPLICIT) || StringUtil.Equal(grant_type, UrlData.sGRANT_TYPE_CLIENT_CREDENTIALS))
            {
                //implicit, client_credentials は追加の確認なし
            }
            else if (StringUtil.Equal(grant_type, UrlData.sGRANT_TYPE_REFRESH_TOKEN))
            {

                //リフレッシュトークンを取得出来る場合
                if (StringUtil.IsNullOrEmpty(refresh_token))
                {
                    return returnErrorToken(UrlData.sINVALID_REQUEST, UrlData.sTOKEN_ERROR_MESSAGE_REQREFRESHTOKEN, UrlData.sEMPTY_STRING);
                }
                // Refresh tokens go through the same sequence as codes: existence, scope
                // containment, client match and expiry.
                ZmHash objRefreshToken = getRefreshToken(refresh_token);
                if (objRefreshToken == null)
                {
                    return returnErrorToken(UrlData.sINVALID_GRANT, UrlData.sEMPTY_STRING, UrlData.sEMPTY_STRING);
                }
                if (StringUtil.IsNullOrEmpty(scope) == false)
                {
                    string code_scope = objRefreshToken.GetStringValue(UrlData.sSCOPE);
                    if (StringUtil.IsNullOrEmpty(scope) == false)
                    {
                        if (!contain(scope, code_scope))
                        {
                            return returnErrorToken(UrlData.sINVALID_GRANT, UrlData.sEMPTY_STRING, UrlData.sEMPTY_STRING);
                        }
                    }
                }

                //リフレッシュトークンが不正
                if (objRefreshToken == null || client_id != objRefreshToken.GetStringValue(UrlData.sCLIENT_ID))
                {
                    return returnErrorToken(UrlData.sINVALID_GRANT, UrlData.sEMPTY_STRING, UrlData.sEMPTY_STRING);
                }
                //リフレッシュトークンの有効期限が切れている
                if (objRefreshToken.GetIntValue(UrlData.sEXPIRES) < getCurrentTime())
                {
                    return returnErrorToken(UrlData.sTOKEN_ERROR_MESSAGE_EXPIRED_TOKEN, UrlData.sEMPTY_STRING, UrlData.sEMPTY_STRING);
                }
                // Marks the result as a refresh exchange so the caller knows which refresh record
                // was used; the record is returned under the current-auth-data key.
                isRefreshToken = true;
                session_oauth_app_redirect_uri = objRefreshToken.GetStringValue(UrlData.sRESPONSE_TYPE_ACCESS_TOKEN);
                objHash.Add(UrlData.CURRENT_AUTH_DATA, objRefreshToken);
            }
            else if (StringUtil.Equal(grant_type, UrlData.sGRANT_TYPE_NONE))
            {
                // Grant type none is accepted only when checkNoneAccess allows the client.
                if (!checkNoneAccess(client_id))
                {
                    return returnErrorToken(UrlData.sINVALID_REQUEST, UrlData.sEMPTY_STRING, UrlData.sEMPTY_STRING);
                }
            }

            // The success hash also carries the refresh flag and a redirect-URI entry, which stays
            // empty unless the refresh branch filled it.
            objHash.Add(UrlData.sRESPONSE_MESSAGE_DATA_KEY_IS_REFLESH_TOKEN, isRefreshToken);
            objHash.Add(UrlData.MESSAGE_DATA_KEY_REDIRECT_URI, session_oauth_app_redirect_uri);
            return objHash;
        }

        /**
         * 指定 activeRequest,client_id,redirect,response_type で認可するべきページのパラメータを取得
         * 
         * @param activeRequest
         * @param client_id
         * @param redirect_uri
         * @return
         */
        public ZmHash getAuthorizeParams(ZmActiveRequest activeRequest, string client_id, string store_redirect_uri)
        {
            //パラメータ取得
            string response_type = activeRequest.QueryString(UrlData.sRESPONSE_TYPE);
            // Each request parameter is copied into the result so the caller can show or reuse it;
            // failures add a 302 result code and an error redirect through returnError, and
            // success adds an OK code.
            string redirect_uri = activeRequest.QueryString(UrlData.sREDIRECT_URI);
            string state = activeRequest.QueryString(UrlData.sSTATE);
            string scope = activeRequest.QueryString(UrlData.sSCOPE);

            ZmHash ret = new ZmHash();
            ret.Add(UrlData.sCLIENT_ID, client_id);
            ret.Add(UrlData.sRESPONSE_TYPE, response_type);
            ret.Add(UrlData.sREDIRECT_URI, redirect_uri);
            ret.Add(UrlData.sSTATE, state);
            ret.Add(UrlData.sSCOPE, scope);

            if (StringUtil.IsNullOrEmpty(client_id))
            {
                //client_idが不正
                if (StringUtil.IsNullOrEmpty(redirect_uri))
                {
                    returnError(ret, redirect_uri, UrlData.sERROR_INVALID_REQUEST, null, null, state);
                    return ret;
                }
                else
                {
                    //302
                    returnError(ret, UrlData.sEMPTY_STRING, UrlData.sERROR_INVALID_REQUEST, UrlData.sERR_MSG_CA002, null, state);
                    return ret;
                }
            }
            else
            {
                if (StringUtil.IsNullOrEmpty(redirect_uri))
                {
                    returnError(ret, UrlData.sEMPTY_STRING, UrlData.sINVALID_REQUEST, null, null, state);
                    return ret;
                }
                if (StringUtil.IsNullOrEmpty(store_redirect_uri))
                {
                    returnError(ret, redirect_uri, UrlData.sERROR_INVALID_REQUEST, null, null, state);
                    return ret;
                }
                // The requested redirect_uri must begin with the client's registered
                // store_redirect_uri, so any path below the registered one is accepted.
                if (StringUtil.IndexOf(redirect_uri, store_redirect_uri) != 0)
                {
                    returnError(ret, UrlData.sEMPTY_STRING, UrlData.sERROR_INVALID_REQUEST, null, null, state);
                    return ret;
                }
                if (StringUtil.IsNullOrEmpty(response_type))
                {
                    //302
                    returnError(ret, redirect_uri, UrlData.sINVALID_REQUEST, UrlData.sARG_MUST_MESSAGE, null, state);
                    return ret;
                }
                if (getSupportedAuthResponseTypes().Contains(response_type) == false)
                {
                    //302
                    returnError(ret, redirect_uri, UrlData.sERROR_UNSUPPORTED_RESPONSE_TYPE, null, null, state);
                    return ret;
                }
                if (!checkRestrictedAuthResponseType(client_id, response_type))
                {
                    //302
                    returnError(ret, redirect_uri, UrlData.sERROR_ACCESS_DENIED, null, null, state);
                    return ret;
                }
            }
            // These two entries mark a passed check; on failure, returnError set the same keys to
            // a 302 code and the error redirect URL instead.
            ret.Add(UrlData.sRREDIRECT_RESULT_CODE, UrlData.STATUS_CODE_OK);
            ret.Add(UrlData.sRREDIRECT_RESULT_DATA, UrlData.sERROR_SUCCESS);
            return ret;
        }
        //+------------------------------------------------------+
        //	code
        //+------------------------------------------------------+	

        /**
         * 指定 ActiveRequest,access_token,session(アクセストークンで利用する)で
         * login_redirect_uriに求められた新たなURLを取得する。
         * 
         * @param activeRequest
         * @param access_token
         * @param session
         * @param is_authorized
         * @param redirect_uri
         * @param client_id
         * @param response_type
         * @param scope
         * @param state
         * @return
         */
        public string finishClientAuthorization(ZmActiveRequest activeRequest, string access_token, ZmHash session, bool is_authorized, string redirect_uri, string client_id, string response_type, string scope, string state)
        {
            // urlHash collects the query parameters appended to redirect_uri: an error when not
            // authorized, otherwise a new code, token fields, or both.
            ZmHash urlHash = new ZmHash();

            if (!is_authorized)
            {
                urlHash.Add(UrlData.sERROR, UrlData.sERROR_ACCESS_DENIED);
            }
            else
            {
                //code or access token
                if (response_type == UrlData.sRESPONSE_TYPE_AUTH_CODE || response_type == UrlData.sRESPONSE_TYPE_AUTH_AND_ACCESS)
                {
                    //response type is 指定の response_typeで認可ページを実行してアクセスが許可された場合
                    //通常はここへ来る

                    //認可時発行認可コード作成(code)
                    string code = StringUtil.NewGuidString();

                    // Codes expire 60 seconds after issue; the absolute expiry is stored by
                    // setAuthCode and checked by checkGrantAccessToken.
                    int code_expires_in = 60;

                    //認可時発行認可コード保存
                    setAuthCode(code, client_id, session, redirect_uri, (getCurrentTime() + code_expires_in), scope);
                    urlHash.Set(UrlData.sRESPONSE_TYPE_AUTH_CODE, code);
                }
                if (response_type == UrlData.sRESPONSE_TYPE_ACCESS_TOKEN || response_type == UrlData.sRESPONSE_TYPE_AUTH_AND_ACCESS)
                {
                    //response type is implicitの場合
                    string auth_code = urlHash.GetStringValue(UrlData.sRESPONSE_TYPE_AUTH_CODE);
                    // createAccessToken returns a new hash, so any code issued just above is read
                    // first and put back, letting the combined response type return both.
                    urlHash = createAccessToken(client_id, access_token, session, scope, false, UrlData.sEMPTY_STRING);
                    if (StringUtil.IsNullOrEmpty(auth_code) == false)
                    {
                        urlHash.Set(UrlData.sRESPONSE_TYPE_AUTH_CODE, auth_code);
                    }
                }
            }
            // An empty state is still echoed back; only null is left out.
            if (state != null)
            {
                urlHash.Set(UrlData.sSTATE, state);
            }

            // The redirect URL is built the same way for success and error: parameters are
            // appended to redirect_uri.
            return returnErrorLocation(redirect_uri, urlHash);
        }
        private string returnErrorLocation(string redirect_uri, ZmHash hash)
        {
            // With no parameters, redirect_uri comes back unchanged; otherwise pairs are joined
            // and added with "?" or with "&" when redirect_uri already has a query, so "cb" plus
            // error and state becomes "cb?error=...&state=...".
            string ret = redirect_uri;
            if (hash.GetCount() > 0)
            {

                ZmStringList list = new ZmStringList();
                foreach (string key in hash.GetKeyList())
                {
                    string val = hash.GetStringValue(key);
                    // Values are URI-escaped, but a null value stays null and is concatenated as
                    // an empty string after the key.
                    val = val == null ? val : Uri.EscapeDataString(val);
                    list.Add(key + UrlData.sEQUAL + val);
                }
                string tmpstr = list.Join(UrlData.sAND);
                if (StringUtil.Contains(redirect_uri, UrlData.sQUESTION))
                {
                    //？が含まれる場合は&で連結
                    ret = redirect_uri + UrlData.sAND + tmpstr;
                }
                else
                {
                    //?が含まれない場合は?で連結
                    ret = redirect_uri + UrlData.sQUESTION + tmpstr;

                }
            }
            return ret;
        }
        /**
         * 指定アクセストークンを生成する
         * 
         * @param client_id
         * @param access_token
         * @param session
         * @param scope
         * @param is_refresh_token
         * @param old_refresh_token
         * @return
         */
        public ZmHash createAccessToken(string client_id, string access_token, ZmHash session, string scope, bool is_refresh_token, string old_refresh_token)
        {
            // The caller supplies the access-token string; this method stores it, then returns the
            // fields given to the client.
            ZmHash objHash = new ZmHash();
            objHash.Add(UrlData.sACCESS_TOKEN, access_token);
            //クライアント IDに紐づくアクセストークンの発行 

            int expires_in = 3600;
            // The client gets the relative lifetime of 3600 seconds, while the cache stores the
            // absolute expiry of now plus 3600.
            objHash.Add(UrlData.sEXPIRES_IN, expires_in);//秒
            objHash.Add(UrlData.sSCOPE, scope);
            setAccessToken(access_token, client_id, session, ((getCurrentTime() + expires_in)), scope);

            //リフレッシュトークンが必要な場合
            if (getSupportedGrantTypes().Contains(UrlData.sGRANT_TYPE_REFRESH_TOKEN))
            {

                //refresh_token
                string refresh_token = StringUtil.NewGuidString();
                objHash.Add(UrlData.sGRANT_TYPE_REFRESH_TOKEN, refresh_token);
                // Refresh tokens last 1209600 seconds, which is 14 days.
                int refresh_expires_in = 1209600;
                setRefreshToken(refresh_token, client_id, access_token, session, (getCurrentTime() + refresh_expires_in), scope);
                // On a refresh exchange the old refresh token is removed only after its
                // replacement is stored, so each refresh token is rotated out after use.
                if (is_refresh_token)
                {
                    if (StringUtil.IsNullOrEmpty(old_refresh_token) == false)
                    {
                        unsetRefreshToken(old_refresh_token);
                    }
                }
            }

            return objHash;
        }

        private string getTokenHttpHeaderData(ZmActiveRequest c)
        {
            // Returns the raw Authorization header value, scheme included; verifyAndGetAccessToken
            // strips the scheme.
            return c.QueryHeaderString(UrlData.sHEADER_KEY_AUTHORIZATION);
        }

        private void returnError(ZmHash redirectNewHash, string redirect_uri, string error, string error_message, string error_uri, string state)
        {
            // Builds the error redirect URL from the error fields and records it with a 302 code,
            // so getAuthorizeParams callers can redirect without building the URL themselves.
            ZmHash uriErrorhash = returnErrorToken(error, error_message, error_uri);
            string errorUri = returnErrorLocation(redirect_uri, uriErrorhash);
            redirectNewHash.Add(UrlData.sRREDIRECT_RESULT_CODE, UrlData.STATUS_CODE_FOUND);
            redirectNewHash.Add(UrlData.sERROR, error);
            redirectNewHash.Add(UrlData.sERROR_MESSAGE, error_message);
            redirectNewHash.Add(UrlData.sRREDIRECT_RESULT_DATA, errorUri);
        }
        //+------------------------------------------------------+
        //	error
        //+------------------------------------------------------+	

        /**
         * Bad Requestのエラー内容を表示
         * @param activeRequest
         * @param error
         * @param error_description
         * @param error_uri
         */
        public void errorBadRequestJsonResponse(ZmActiveRequest activeRequest, string error, string error_description, string error_uri)
        {
            // The body is built from the invalid-request and grant-required constants, and the
            // status is set to bad request before the hash is written.
            ZmHash hash = returnErrorToken(UrlData.sINVALID_REQUEST, UrlData.sGRANT_MESSAGE_REQUIRE, UrlData.sEMPTY_STRING);
            //返り値とヘッダー情報をセットしてレスポンスを返す
            activeRequest.WebBadRequest();
            activeRequest.ResponseHsHash(hash);
        }

        /**
         * 指定 errorデータを取得
         * @param error
         * @param error_description
         * @param error_uri
         * @return
         */
        private ZmHash returnErrorToken(string error, string error_message, string error_uri)
        {
            // Empty message or URI values are left out, so the result always has an error entry
            // and at most two more.
            ZmHash hash = new ZmHash();
            hash.Set(UrlData.sERROR, error);
            if (StringUtil.IsNullOrEmpty(error_message) == false)
            {
                hash.Set(UrlData.sERROR_MESSAGE, error_message);
            }
            if (StringUtil.IsNullOrEmpty(error_uri) == false)
            {
                hash.Set(UrlData.sERROR_URI, error_uri);
            }
            return hash;
        }

        /**
         * 指定 
         * @param relam
         * @param error
         * @param error_description
         * @param error_uri
         * @param scope
         * @return
         */
        private ZmHash returnVerifyAndGetAccessTokenResult(int relm_code, string relam, string error, string error_description, string error_uri, string scope)
        {
            // Builds a WWW-Authenticate-style challenge: the realm first, then error, error
            // description, error URI and scope, each added only when non-empty and wrapped by its
            // own prefix constant and the closing-quote constant.
            if (StringUtil.IsNullOrEmpty(relam))
            {
                relam = getDefaultAuthenticationRealm();
            }
            string weww_authenticate = UrlData.sWWW_AUTHENTICATE_KINDLY_REALM_QOUTE + relam + UrlData.sWWW_AUTHENTICATE_KINDLY_QUOTE;

            if (StringUtil.IsNullOrEmpty(error) == false)
            {
                weww_authenticate = weww_authenticate + UrlData.sWWW_AUTHENTICATE_KINDLY_ERROR_QOUTE + error + UrlData.sWWW_AUTHENTICATE_KINDLY_QUOTE;
            }
            if (StringUtil.IsNullOrEmpty(error_description) == false)
            {
                weww_authenticate = weww_authenticate + UrlData.sWWW_AUTHENTICATE_KINDLY_ERROR_DESCRIPTION_QOUTE + error_description + UrlData.sWWW_AUTHENTICATE_KINDLY_QUOTE;
            }
            if (StringUtil.IsNullOrEmpty(error_uri) == false)
            {
                weww_authenticate = weww_authenticate + UrlData.sWWW_AUTHENTICATE_KINDLY_ERROR_URI_QOUTE + error_uri + UrlData.sWWW_AUTHENTICATE_KINDLY_QUOTE;
            }
            if (StringUtil.IsNullOrEmpty(scope) == false)
            {
                weww_authenticate = weww_authenticate + UrlData.sWWW_AUTHENTICATE_KINDLY_SCOPE_QOUTE + scope + UrlData.sWWW_AUTHENTICATE_KINDLY_QUOTE;
            }
            // The status code and the challenge text are the two entries that
            // isVerifyAndAccessTokenOk and showVerifyAccessTokenError read.
            return new ZmHash(){
            { UrlData.sRESPONSE_CODE,relm_code }, { UrlData.sRESPONSE_ERROR_MESSAGE,weww_authenticate } };
        }
    }
}
