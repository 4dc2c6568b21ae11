namespace ActionRoutes {
    /// <summary>
    ///     Defines the <see cref="OperatorRouterBase" />
    /// </summary>
    internal abstract partial class OperatorRouterBase : Storage.RequestHandler {
        /// <summary>
        /// The RunTertiaryAction
        /// </summary>
        /// <param name="activeRequest">The activeRequest<see cref="com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest"/></param>
        /// <returns>The <see cref="com.jalvanix.ixritec.appcom.common.framework.ZmActionResult"/></returns>
        internal abstract com.jalvanix.ixritec.appcom.common.framework.ZmActionResult RunTertiaryAction(com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest activeRequest);
        /// <summary>
        /// The RunSecondaryAction
        /// </summary>
        /// <param name="activeRequest">The activeRequest<see cref="com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest"/></param>
        /// <returns>The <see cref="com.jalvanix.ixritec.appcom.common.framework.ZmActionResult"/></returns>
        internal abstract com.jalvanix.ixritec.appcom.common.framework.ZmActionResult RunSecondaryAction(com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest activeRequest);
        /// <summary>
        /// The ValidateRequest
        /// </summary>
        /// <param name="activeRequest">The activeRequest<see cref="com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest"/></param>
        /// <returns>The <see cref="com.jalvanix.ixritec.appcom.common.framework.ZmActionResult"/></returns>
        internal abstract com.jalvanix.ixritec.appcom.common.framework.ZmActionResult ValidateRequest(com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest activeRequest);
        /// <summary>
        /// The RunQuaternaryAction
        /// </summary>
        /// <param name="activeRequest">The activeRequest<see cref="com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest"/></param>
        /// <returns>The <see cref="com.jalvanix.ixritec.appcom.common.framework.ZmActionResult"/></returns>
        internal abstract com.jalvanix.ixritec.appcom.common.framework.ZmActionResult RunQuaternaryAction(com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest activeRequest);
        /// <summary>
        /// The RunQuinaryAction
        /// </summary>
        /// <param name="activeRequest">The activeRequest<see cref="com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest"/></param>
        /// <returns>The <see cref="com.jalvanix.ixritec.appcom.common.framework.ZmActionResult"/></returns>
        internal abstract com.jalvanix.ixritec.appcom.common.framework.ZmActionResult RunQuinaryAction(com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest activeRequest);
        /// <summary>
        /// The ProcessRequest
        /// </summary>
        /// <param name="activeRequest">The activeRequest<see cref="com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest"/></param>
        internal override void ProcessRequest(com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest activeRequest) {
            // The base handler runs before dispatch, so whatever it does to the request happens
            // before any action.
            base.ProcessRequest(activeRequest);
            // The operator is matched against resource keys in this order. The first match runs
            // its action, and its result's stringValue is written as the JSON response. An
            // operator that matches none of them gets no response body from this method.
            if (activeRequest.Operator == Core2.ResourceKeys.ajbi())
            {
                // Every action must return a non-null result, because stringValue is read from it
                // straight away.
                com.jalvanix.ixritec.appcom.common.framework.ZmActionResult result = ValidateRequest(activeRequest);
                activeRequest.ResponseWriteJson(result.stringValue);
            }
            else if (activeRequest.Operator == Core2.ResourceKeys.asnt())
            {
                com.jalvanix.ixritec.appcom.common.framework.ZmActionResult result = RunSecondaryAction(activeRequest);
                activeRequest.ResponseWriteJson(result.stringValue);
            }
            else if (activeRequest.Operator == Core2.ResourceKeys.aqea())
            {
                com.jalvanix.ixritec.appcom.common.framework.ZmActionResult result = RunTertiaryAction(activeRequest);
                activeRequest.ResponseWriteJson(result.stringValue);
            }
            else if (activeRequest.Operator == Core2.ResourceKeys.asnw())
            {
                com.jalvanix.ixritec.appcom.common.framework.ZmActionResult result = RunQuaternaryAction(activeRequest);
                activeRequest.ResponseWriteJson(result.stringValue);
            }
            else if (activeRequest.Operator == Core2.ResourceKeys.befa())
            {
                com.jalvanix.ixritec.appcom.common.framework.ZmActionResult result = RunQuinaryAction(activeRequest);
                activeRequest.ResponseWriteJson(result.stringValue);
            }
        }
    }
}
namespace com.jalvanix.ixritec.appcom.common.framework {
    /// <summary>
    ///     Dao
    /// </summary>
    public class MainDao : DaoBase {
    }
    /// <summary>
    /// Defines the <see cref="MainModel" />
    /// </summary>
    public class MainModel : ModelBase, IModelData {
        #region Var

        /// <summary>
        /// The testExtData
        /// </summary>
        private ZmHash testExtData;

        #endregion

        #region Val

        /// <summary>
        /// Gets or sets the TestExtData
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public ZmHash TestExtData { get => testExtData; set => testExtData = value; }

        #endregion

        #region Virtual
        /// <summary>
        /// hasAttr
        /// </summary>
        /// <param name="key">The key<see cref="string"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public virtual bool hasAttr(string key) {
            // Attribute access goes through reflection by member name, so a key must match a
            // property or member name on the runtime type. Subclasses can override these to map
            // other keys.
            return Storage.ReflectionAccessor.HasProperty(this, key);
        }
        /// <summary>
        /// getAttr
        /// </summary>
        /// <param name="key">The key<see cref="string"/></param>
        /// <returns>The <see cref="object"/></returns>
        public virtual object getAttr(string key) {
            return Storage.ReflectionAccessor.GetMember(this, key);
        }
        /// <summary>
        /// setAttr
        /// </summary>
        /// <param name="key">The key<see cref="string"/></param>
        /// <param name="val">The val<see cref="object"/></param>
        public virtual void setAttr(string key, object val) {
            Storage.ReflectionAccessor.SetMember(this, key, val);
        }

        #endregion

        #region Override

        public override void fromJsonData(ZmHash hash) {
            base.fromJsonData(hash);
        }

        public override void toJsonData(ZmHash hash) {
            base.toJsonData(hash);
        }
        #endregion
    }
    public class MainService
    {

    }
}
