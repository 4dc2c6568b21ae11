// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace com.jalvanix.ixritec.appcom.common.framework
{
    public static partial class UrlData
    {
        public static readonly string CURRENT_AUTH_DATA = "CURRENT_AUTH_DATA";
        public static readonly string MESSAGE_DATA_KEY_REDIRECT_URI = "MESSAGE_DATA_KEY_REDIRECT_URI";
        public static readonly string PASS_CHECK_REDIRECT_URI = "PASS_CHECK_REDIRECT_URI";
        public static readonly string sACCESS_TOKEN = "sACCESS_TOKEN";
        public static readonly string sAND = "sAND";
        public static readonly string sARG_MUST_MESSAGE = "sARG_MUST_MESSAGE";
        public static readonly string sCLIENT_ID = "sCLIENT_ID";
        public static readonly string sDEFAULT_CLIENT_REALM = "sDEFAULT_CLIENT_REALM";
        public static readonly string sEMPTY_STRING = "sEMPTY_STRING";
        public static readonly string sEQUAL = "sEQUAL";
        public static readonly string sERR_MSG_CA002 = "sERR_MSG_CA002";
        public static readonly string sERROR = "sERROR";
        public static readonly string sERROR_ACCESS_DENIED = "sERROR_ACCESS_DENIED";
        public static readonly string sERROR_FORBIDDEN = "sERROR_FORBIDDEN";
        public static readonly string sERROR_INVALID_REQUEST = "sERROR_INVALID_REQUEST";
        public static readonly string sERROR_MESSAGE = "sERROR_MESSAGE";
        public static readonly string sERROR_SUCCESS = "sERROR_SUCCESS";
        public static readonly string sERROR_UNSUPPORTED_RESPONSE_TYPE = "sERROR_UNSUPPORTED_RESPONSE_TYPE";
        public static readonly string sERROR_URI = "sERROR_URI";
        public static readonly string sEXPIRES = "sEXPIRES";
        public static readonly string sEXPIRES_IN = "sEXPIRES_IN";
        public static readonly string sGRANT_MESSAGE_REQUIRE = "sGRANT_MESSAGE_REQUIRE";
        public static readonly string sGRANT_TYPE_AUTHORIZATION_CODE = "sGRANT_TYPE_AUTHORIZATION_CODE";
        public static readonly string sGRANT_TYPE_CLIENT_CREDENTIALS = "sGRANT_TYPE_CLIENT_CREDENTIALS";
        public static readonly string sGRANT_TYPE_IMPLICIT = "sGRANT_TYPE_IMPLICIT";
        public static readonly string sGRANT_TYPE_NONE = "sGRANT_TYPE_NONE";
        public static readonly string sGRANT_TYPE_PASSWORD = "sGRANT_TYPE_PASSWORD";
        public static readonly string sGRANT_TYPE_REFRESH_TOKEN = "sGRANT_TYPE_REFRESH_TOKEN";
        public static readonly string sHEADER_KEY_AUTHORIZATION = "sHEADER_KEY_AUTHORIZATION";
        public static readonly string sINVALID_GRANT = "sINVALID_GRANT";
        public static readonly string sINVALID_REQUEST = "sINVALID_REQUEST";
        public static readonly string sLOCATION = "sLOCATION";
        public static readonly string sQUESTION = "sQUESTION";
        public static readonly string sREDIRECT_URI = "sREDIRECT_URI";
        public static readonly string sRESPONSE_CODE = "sRESPONSE_CODE";
        public static readonly string sRESPONSE_ERROR_MESSAGE = "sRESPONSE_ERROR_MESSAGE";
        public static readonly string sRESPONSE_MESSAGE_DATA_KEY_IS_REFLESH_TOKEN = "sRESPONSE_MESSAGE_DATA_KEY_IS_REFLESH_TOKEN";
        public static readonly string sRESPONSE_TYPE = "sRESPONSE_TYPE";
        public static readonly string sRESPONSE_TYPE_ACCESS_TOKEN = "sRESPONSE_TYPE_ACCESS_TOKEN";
        public static readonly string sRESPONSE_TYPE_AUTH_AND_ACCESS = "sRESPONSE_TYPE_AUTH_AND_ACCESS";
        public static readonly string sRESPONSE_TYPE_AUTH_CODE = "sRESPONSE_TYPE_AUTH_CODE";
        public static readonly string sRREDIRECT_RESULT_CODE = "sRREDIRECT_RESULT_CODE";
        public static readonly string sRREDIRECT_RESULT_DATA = "sRREDIRECT_RESULT_DATA";
        public static readonly string sSCOPE = "sSCOPE";
        public static readonly string sSESSION = "sSESSION";
        public static readonly string sSTATE = "sSTATE";
        public const int STATUS_CODE_BADREQUEST = 400;
        public const int STATUS_CODE_FORBIDDEN = 403;
        public const int STATUS_CODE_FOUND = 302;
        public const int STATUS_CODE_OK = 200;
        public const int STATUS_CODE_UNUATHORIZED = 401;
        public static readonly string sTOKEN_ERROR_MESSAGE_DUPLICATE = "sTOKEN_ERROR_MESSAGE_DUPLICATE";
        public static readonly string sTOKEN_ERROR_MESSAGE_EXPIRED_TOKEN = "sTOKEN_ERROR_MESSAGE_EXPIRED_TOKEN";
        public static readonly string sTOKEN_ERROR_MESSAGE_INVALID_TOKEN = "sTOKEN_ERROR_MESSAGE_INVALID_TOKEN";
        public static readonly string sTOKEN_ERROR_MESSAGE_MAKE_NEW = "sTOKEN_ERROR_MESSAGE_MAKE_NEW";
        public static readonly string sTOKEN_ERROR_MESSAGE_REQ = "sTOKEN_ERROR_MESSAGE_REQ";
        public static readonly string sTOKEN_ERROR_MESSAGE_REQREFRESHTOKEN = "sTOKEN_ERROR_MESSAGE_REQREFRESHTOKEN";
        public static readonly string sUNSUPPORTED_GRANT = "sUNSUPPORTED_GRANT";
        public static readonly string sWWW_AUTHENTICATE_KINDLY_ERROR_DESCRIPTION_QOUTE = "sWWW_AUTHENTICATE_KINDLY_ERROR_DESCRIPTION_QOUTE";
        public static readonly string sWWW_AUTHENTICATE_KINDLY_ERROR_QOUTE = "sWWW_AUTHENTICATE_KINDLY_ERROR_QOUTE";
        public static readonly string sWWW_AUTHENTICATE_KINDLY_ERROR_URI_QOUTE = "sWWW_AUTHENTICATE_KINDLY_ERROR_URI_QOUTE";
        public static readonly string sWWW_AUTHENTICATE_KINDLY_QUOTE = "sWWW_AUTHENTICATE_KINDLY_QUOTE";
        public static readonly string sWWW_AUTHENTICATE_KINDLY_REALM_QOUTE = "sWWW_AUTHENTICATE_KINDLY_REALM_QOUTE";
        public static readonly string sWWW_AUTHENTICATE_KINDLY_SCOPE_QOUTE = "sWWW_AUTHENTICATE_KINDLY_SCOPE_QOUTE";
    }
}
