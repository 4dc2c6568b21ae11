/*
 * Base request handler that keeps the active request, runs processing only after a validation
 * check, and turns models, hashes, lists, messages and paged lists into JSON results.
 * HandleRequest stores the request, runs ValidateRequest, and calls the empty ProcessRequest hook
 * only when validation passes. A failed check writes its own JSON error to the request. Every
 * Respond overload ends in the virtual Respond(string), so overriding that one method changes how
 * all results are wrapped, including the validation error.
 */
using System;

using Core2;
using QuanoTec.Sys.Global;
using com.jalvanix.ixritec.appcom.common.framework;
using DataAccess2;

using com.jalvanix.ixritec.appcom.common.util;

namespace Storage
{
    /// <summary>
    /// Action的基类
    /// 负责请求的验证及结果的返回
    /// </summary>
    internal class RequestHandler
    {
        internal static readonly int MaxBodySize = 1000000;

        /// <summary>
        /// Key names are read from ResourceKeys once, when the class is first used, and are shared
        /// by all handlers.
        /// </summary>
        internal static readonly string PrimaryKeyName = ResourceKeys.akjd();

        internal static readonly string SecondaryKeyName = ResourceKeys.akje();

        internal byte[] zipHeader = new byte[6]
        {
            80,
            75,
            3,
            4,
            20,
            0
        };

        /// <summary>
        /// 当前Action控制器对应该访问请求上下文
        /// </summary>
        private ZmActiveRequest currentRequest;

        /// <summary>
        /// 当前上下文请求
        /// </summary>
        internal ZmActiveRequest CurrentRequest {
            get {
                return currentRequest;
            }
            set {
                currentRequest=value;
            }
        }

        /// <summary>
        /// ReadRequest and PeekRequest both just return the stored request; neither of them
        /// consumes or changes it.
        /// </summary>
        internal ZmActiveRequest ReadRequest()
        {
            return currentRequest;
        }

        internal ZmActiveRequest PeekRequest()
        {
            return currentRequest;
        }

        /// <summary>
        /// 初始化Action上下文等信息
        /// </summary>
        internal virtual void HandleRequest(ZmActiveRequest request)
        {
            // The request is stored before validation, so CurrentRequest is set even when the
            // check fails and ProcessRequest is skipped.
            currentRequest = request;
            if (ValidateRequest(request))
            {
                ProcessRequest(request);
            }
        }

        internal virtual void StoreRequest(ZmActiveRequest request)
        {
            // Stores the request without validating or processing it.
            currentRequest = request;
        }
        /// <summary>
        /// 子类可重写验证后的对应函数
        /// </summary>
        internal virtual void ProcessRequest(ZmActiveRequest request)
        {
        }

        internal virtual bool ValidateRequest(ZmActiveRequest request)
        {
            string funKey = request.FunKey;
            // Only these six function keys need a cache token; any other key passes validation
            // without checks.
            if (funKey == ResourceKeys.akio() || funKey == ResourceKeys.akip() || funKey == ResourceKeys.akiq() || funKey == ResourceKeys.akir() || funKey == ResourceKeys.akis() || funKey == ResourceKeys.akit())
            {
                // The token comes from the ResourceKeys.akiu() query parameter and must name a
                // non-empty hash in CacheAccess. A missing parameter, a missing entry and an empty
                // hash all fail the same way.
                string cacheKey = request.QueryString(ResourceKeys.akiu());
                if (string.IsNullOrEmpty(cacheKey))
                {
                    WriteValidationError(request);
                    return false;
                }
                ZmHash cachedHash = CacheAccess.GetHash(cacheKey);
                if (cachedHash == null || cachedHash.Count < 1)
                {
                    WriteValidationError(request);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 对接验证不通过返回的报文
        /// </summary>
        private void WriteValidationError(ZmActiveRequest request)
        {
            ZmHash errorHash = new ZmHash();
            // The error body holds the value 9 under ResourceKeys.akiv() and the
            // ResourceKeys.akix() text under ResourceKeys.akiw(); it is written directly to the
            // response instead of being returned to the caller.
            errorHash.Add(ResourceKeys.akiv(), 9);
            errorHash.Add(ResourceKeys.akiw(), ResourceKeys.akix());
            ZmActionResult result = Respond(errorHash);
            request.ResponseWriteJson(result.stringValue);
        }

        /// <summary>
        /// 返回一个文本结果
        /// </summary>
        internal virtual ZmActionResult Respond(string content)
        {
            return new ZmActionResult(content);
        }

        /// <summary>
        /// 返回一个对象
        /// </summary>
        internal virtual ZmActionResult Respond(ModelBase model)
        {
            ZmHash modelHash = new ZmHash();
            // The model copies itself into a new hash, which is then serialized.
            model.ToHash(modelHash);
            string json = JsonHelper.ObjectToJson<ZmHash>(modelHash);
            return Respond(json);
        }

        /// <summary>
        /// 返回一个对象及附加数据
        /// </summary>
        internal virtual ZmActionResult Respond(ModelBase model, ZmHash extra)
        {
            ZmHash modelHash = new ZmHash();
            model.ToHash(modelHash);
            // Same as the single-model overload, with the extra hash nested under
            // ResourceKeys.akiy().
            modelHash.Add(ResourceKeys.akiy(), extra);
            string json = JsonHelper.ObjectToJson<ZmHash>(modelHash);
            return Respond(json);
        }

        /// <summary>
        /// 返回一个列表
        /// </summary>
        internal ZmActionResult Respond(ZmHashList list)
        {
            string json = JsonHelper.ObjectToJson<ZmHashList>(list);
            return Respond(json);
        }

        /// <summary>
        /// 返回一个消息
        /// </summary>
        internal virtual ZmActionResult Respond(ZmReturnMsg message)
        {
            string json = JsonHelper.ObjectToJson<ZmReturnMsg>(message);
            return Respond(json);
        }

        /// <summary>
        /// 自定义错误编码时，可调用这个
        /// </summary>
        internal virtual ZmActionResult Respond(string code, string message)
        {
            // Wraps the code and text in a ZmReturnMsg built by OkMsgOther and serializes it like
            // any other message.
            ZmReturnMsg returnMsg = ZmReturnMsg.OkMsgOther(code, message);
            return Respond(returnMsg);
        }

        /// <summary>
        /// 成功返回一个简单文本消息
        /// </summary>
        internal virtual ZmActionResult RespondOk(string message)
        {
            ZmReturnMsg returnMsg = ZmReturnMsg.OkMsg(message);
            return Respond(returnMsg);
        }
        /// <summary>
        /// 错误返回一个简单文本消息
        /// </summary>
        internal virtual ZmActionResult RespondError(string message)
        {
            ZmReturnMsg returnMsg = ZmReturnMsg.ErrorMsg(message);
            return Respond(returnMsg);
        }

        /// <summary>
        /// 返回一个hash对象
        /// </summary>
        internal ZmActionResult Respond(ZmHash hash)
        {
            string json = JsonHelper.ObjectToJson<ZmHash>(hash);
            return Respond(json);
        }

        /// <summary>
        /// 返回分页列表及附加数据
        /// </summary>
        internal ZmActionResult Respond(ZmHashList list, ZmPager pager, ZmHash extra)
        {
            // The paged body is built by string concatenation. Each piece is serialized separately
            // and the ResourceKeys fragments akiz, akja, akjb, akjc and ahoy are placed between
            // them in that order, with the ResourceKeys.aizz() result code after the pager.
            // Changing any fragment or this order changes the JSON shape that clients receive.
            string listJson = JsonHelper.ObjectToJson<ZmHashList>(list);
            string pagerJson = JsonHelper.ObjectToJson<ZmPager>(pager);
            string extraJson = JsonHelper.ObjectToJson<ZmHash>(extra);
            string resultCode = ResourceKeys.aizz();
            string json = ResourceKeys.akiz() + listJson + ResourceKeys.akja() + pagerJson + ResourceKeys.akjb() + resultCode + ResourceKeys.akjc() + extraJson + ResourceKeys.ahoy();
            return Respond(json);
        }

        /// <summary>
        /// 返回分页列表
        /// </summary>
        internal ZmActionResult Respond(ZmHashList list, ZmPager pager)
        {
            string listJson = JsonHelper.ObjectToJson<ZmHashList>(list);
            string pagerJson = JsonHelper.ObjectToJson<ZmPager>(pager);
            string resultCode = ResourceKeys.aizz();
            // Same layout as the overload above without the akjc fragment and the extra object, so
            // ResourceKeys.ahoy() comes directly after the result code.
            string json = ResourceKeys.akiz() + listJson + ResourceKeys.akja() + pagerJson + ResourceKeys.akjb() + resultCode + ResourceKeys.ahoy();
            return Respond(json);
        }
    }
}
