/*
 * Builds request models for the remote bridge service and posts them to it. Each GetBridge* method
 * turns a caller's object or an email notification into a model whose Node attribute picks the
 * bridge endpoint. The matching GetResponseBridge overload sends that model through the generic
 * GetResponseBridge<TRoot, TResp>, which posts JSON to the configured site with the API key and
 * deserializes the reply. Typed GetResponseBridge<TResult> overloads then parse the returned text
 * into a caller type. The site, the key and the active flag are read once and shared by every
 * call.
 */
using Microsoft.AspNetCore.Http;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Models;
using DRADANOR.LibDomain.Utils;
using System;
using System.Text.Json;

namespace DRADANOR.LibDomain.Consumers.Bridge {
    public static class BridgeExtensions {
        private static bool _active;
        private static string _site;
        private static string _apiKey;

        public static bool IsActive => _active;
        public static string Site => _site;
        public static string ApiKey => _apiKey;

        /// <summary>
        /// Configuration is read only here, before the class is first used, so later configuration
        /// changes are not seen by this class; the key is the first entry of ApiKeyUtil.ApiKey.
        /// </summary>
        static BridgeExtensions() {
            _active = BooleanUtil.IsTrue(ConfigUtil.GetConfigValueDef<BridgeType>(BridgeType.active));
            _site = ConfigUtil.GetConfigValueDef<BridgeType>(BridgeType.site);
            _apiKey = ApiKeyUtil.ApiKey[0];
        }

        /// <summary>
        /// Shared send path for every model-specific overload. The model's node names the endpoint
        /// path, its JSON is the body, and the auth pair carries type "apikey" with the stored key.
        /// The reply is parsed into TResp only when the status passes IsExecute; otherwise the
        /// result is default, which is null for the reference-type responses used here.
        /// </summary>
        public static TResp GetResponseBridge<TRoot, TResp>(this TRoot model)
            where TRoot : IBridgeModel.Root
            where TResp : IBridgeModel.Resp {
            var node = model.GetNode();
            var json = model.GetJson();
            var auth = ValueModelStr.New()
                .WithValue("type", "apikey")
                .WithValue("auth", _apiKey);
            // debug
            Console.WriteLine("BridgeModel -> {0}", node);
            var retClient = json.GetResponseClient(
                RestType.Post, _site, node, auth, ContType.Json);
            var statusCode = retClient.GetStatusCode();
            var responseText = statusCode.IsExecute() ? retClient.GetResponseText() : null;
            return !statusCode.IsExecute() ? default : responseText.GetObjectFromJson<TResp>();
        }

        /// <summary>
        /// Describes an arbitrary outgoing call for the exec endpoint. Each non-null argument
        /// overrides the value the request would supply through GetRest, GetSite, GetNode or
        /// GetContType. The node is folded into the site URL, so the model's node field stays null.
        /// When the request carries a params attribute, the URL built from it replaces that
        /// combined URL.
        /// </summary>
        public static ExecBridgeModel.Root GetBridgeExec(
            this object request,
            ContType? contPar = null,
            RestType? restPar = null,
            string sitePar = null,
            string nodePar = null,
            ValueModelStr authPars = null) {
            var rest = restPar ?? request.GetRest();
            var site = sitePar ?? request.GetSite();
            var node = nodePar ?? request.GetNode();
            var contType = contPar ?? request.GetContType();
            var dataType = contType.GetDataType();
            var data = contType.GetData(request);
            var pars = contType.GetForm(request).Cast<ValueModelStr>();
            var retUrlSite = site.GetUrlSite(node);
            var retParams = request.GetParamsAttr();
            var retUrlParam = retParams?.GetParamsUrlAtr(retUrlSite);
            return new ExecBridgeModel.Root {
                rest = rest.ToStr(),
                site = retUrlParam ?? retUrlSite,
                node = null,
                authPars = authPars,
                dataType = dataType,
                data = data,
                pars = pars,
            };
        }

        public static string GetResponseBridge(this ExecBridgeModel.Root model) {
            var retModel = GetResponseBridge<ExecBridgeModel.Root, ExecBridgeModel.Resp>(model);
            return retModel?.responseText;
        }

        /// <summary>
        /// Falls back to a new TResult when the reply is empty or carries the not-found marker, so
        /// callers get an empty object instead of null; TResult therefore needs a public
        /// parameterless constructor. The Pont, Data and Whats typed overloads below follow the
        /// same rule.
        /// </summary>
        public static TResult GetResponseBridge<TResult>(this ExecBridgeModel.Root model) {
            var responseText = GetResponseBridge(model);
            return responseText.NotEmpty() && !responseText.IsNotFound()
                ? responseText.GetObjectFromJson<TResult>() : Activator.CreateInstance<TResult>();
        }

        public static SendBridgeModel.Resp GetResponseBridge(this SendBridgeModel.Root model) {
            return GetResponseBridge<SendBridgeModel.Root, SendBridgeModel.Resp>(model);
        }

        /// <summary>
        /// Converts the notification into a send model and posts it. The check is given a true
        /// condition when no reply came back or when MailExtensions.IsFail accepts the reply's
        /// Type, with the reply's Message or a fixed text as its message.
        /// </summary>
        public static void SendBridge(this DRADANOR.LibDomain.Models.NotificationEmailModel.Root notificationModel) {
            var bridgeModel = GetBridgeSend(notificationModel);
            var retModel = GetResponseBridge(bridgeModel);
            CheckUtil.That(retModel == null || MailExtensions.IsFail(retModel.Type), "Type", retModel?.Message ?? "bridge send failed");
        }

        public static SendBridgeModel.Root GetBridgeSend(
            this DRADANOR.LibDomain.Models.NotificationEmailModel.Root request) {

            return new SendBridgeModel.Root {
                Serv = request.GetServ(),
                From = request.GetFrom(),
                TO = request.mailsTo.GetMails(),
                CC = request.mailsCc.GetMails(),
                CCO = request.mailsCco.GetMails(),
                Subject = request.subject,
                Body = request.content.GetBody(),
                Attcs = request.attachments.GetAttcs(),
            };
        }

        /// <summary>
        /// Copies every field of the supplied server into a new Serv with RepasseType.All; with no
        /// server, a default-configured Serv is used, so the result is never null.
        /// </summary>
        private static EmailModel.Serv GetServ(
            this DRADANOR.LibDomain.Models.NotificationEmailModel.Root request) {
            EmailModel.Serv serv = null;
            if (request.server != null) {
                serv = new();
                request.server.Repasse(serv, RepasseType.All);
            }
            // se nao veio nada entao coloca o servidor padrao
            if (serv == null) {
                serv = new();
                serv.SetDefault();
            }
            return serv;
        }

        /// <summary>
        /// Parses mailFrom with EmailFileExtensions.GetEmail. An empty sender, or one that parses
        /// to null, falls back to the default mailbox, so the result is never null.
        /// </summary>
        private static EmailModel.Mail GetFrom(
            this DRADANOR.LibDomain.Models.NotificationEmailModel.Root request) {
            EmailModel.Mail mail = null;
            if (request.mailFrom.NotEmpty()) {
                mail = EmailFileExtensions.GetEmail(request.mailFrom);
            }
            if (mail == null) {
                mail = new();
                mail.SetDefault();
            }
            return mail;
        }

        public static EmailModel.Mail[] GetMails(this string value) {
            EmailModel.Mail[] result = null;
            value?.Split(";").ForEachEnum(item => {
                var mail = item.GetMail();
                if (mail != null)
                    result = result.AddItem(mail);
            });
            return result;
        }

        public static EmailModel.Mail GetMail(this string value) {
            if (!value.Contains("=") && !value.Contains("@"))
                return null;
            string[] items = value.Contains("=")
                ? value.Split("=")
                : value.Contains("@")
                    ? value.Split("@")
                    : null;
            if (items == null)
                return null;
            var addr = value.Contains("=")
                ? items[0]
                : value.Contains("@")
                    ? value
                    : null;
            var name = value.Contains("=")
                ? items[1]
                : value.Contains("@")
                    ? items[0]
                    : null;
            return new EmailModel.Mail {
                Addr = addr,
                Name = name
            };
        }

        /// <summary>
        /// Bodies are always flagged as HTML and carry no explicit content type.
        /// </summary>
        public static EmailModel.Body GetBody(this string value) {
            return new EmailModel.Body {
                ContentType = null,
                Content = value,
                IsHtml = true
            };
        }

        /// <summary>
        /// A null attachment list yields null; otherwise each attachment's name and content are
        /// mapped one to one.
        /// </summary>
        public static EmailModel.Attc[] GetAttcs(
            this DRADANOR.LibDomain.Models.AttachmentEmailModel[] list) {
            EmailModel.Attc[] result = null;
            list?.ForEachEnum(item => {
                var attc = item.GetAttc();
                if (attc != null)
                    result = result.AddItem(attc);
            });
            return result;
        }

        public static EmailModel.Attc GetAttc(
            this DRADANOR.LibDomain.Models.AttachmentEmailModel value) {
            return new EmailModel.Attc {
                ContentName = value.name,
                Content = value.content
            };
        }

        /// <summary>
        /// Unlike GetBridgeExec, only the method and the node may come from the request. data and
        /// dataType are taken solely from the arguments, and the node stays a separate field
        /// instead of being joined to a site.
        /// </summary>
        public static RepoBridgeModel.Root GetBridgeRepo(
            this object request,
            RestType? restPar = null,
            string nodePar = null,
            string dataPar = null,
            string dataTypePar = null,
            ValueModelStr authPars = null) {
            var rest = restPar ?? request.GetRest();
            var node = nodePar ?? request.GetNode();
            var data = dataPar;
            var dataType = dataTypePar;
            return new RepoBridgeModel.Root {
                rest = rest.ToStr(),
                node = node,
                authPars = authPars,
                data = data,
                dataType = dataType,
            };
        }

        public static RepoBridgeModel.Resp GetResponseBridge(this RepoBridgeModel.Root model) {
            return GetResponseBridge<RepoBridgeModel.Root, RepoBridgeModel.Resp>(model);
        }

        /// <summary>
        /// Builds the model for the pont endpoint, which GetRequestMessage turns into an
        /// HttpRequestMessage. Site and node combine into one requestUri, and the content type
        /// becomes its bridge string. Both the form pairs and the raw body are filled from the
        /// request, while headers and query params are left null.
        /// </summary>
        public static PontBridgeModel.Root GetBridgePont(
           this object request,
           ContType? contPar = null,
           RestType? restPar = null,
           string sitePar = null,
           string nodePar = null,
           ValueModelStr authPars = null) {

            var rest = restPar ?? request.GetRest();
            var site = sitePar ?? request.GetSite();
            var node = nodePar ?? request.GetNode();
            var contType = contPar ?? request.GetContType();
            var requestUri = site.GetRequestUri(node).ToStr();
            var contTypeStr = contType.GetDataType();
            var formData = contType.GetForm(request).Cast<ValueModelStr>();
            var body = contType.GetData(request);

            return new PontBridgeModel.Root {
                method = rest.ToStr(),
                requestUri = requestUri,
                headers = null,
                @params = null,
                contentType = contTypeStr,
                formData = formData,
                body = body,
            };
        }

        /// <summary>
        /// Returns only the remote body text, or null when the bridge call did not pass IsExecute.
        /// </summary>
        public static string GetResponseBridge(this PontBridgeModel.Root model) {
            var retModel = GetResponseBridge<PontBridgeModel.Root, PontBridgeModel.Resp>(model);
            return retModel?.content;
        }

        public static TResult GetResponseBridge<TResult>(this PontBridgeModel.Root model) {
            var responseText = GetResponseBridge(model);
            return responseText.NotEmpty() && !responseText.IsNotFound()
                ? responseText.GetObjectFromJson<TResult>() : Activator.CreateInstance<TResult>();
        }


        /// <summary>
        /// Converts the request into a list of rows with GetDictItem. range is not set here, so the
        /// bridge receives it as null.
        /// </summary>
        public static DataBridgeModel.Root GetBridgeData(
          this object request,
          string method = null,
          string sheetId = null,
          string sheetName = null,
          string credentials = null,
          string flags = null) {
            var dados = request.GetDictItem();
            return new DataBridgeModel.Root {
                method = method,
                sheetId = sheetId,
                sheetName = sheetName,
                credentials = credentials,
                flags = flags,
                items = dados
            };
        }

        /// <summary>
        /// Re-serializes the returned rows to JSON so the typed overload below can parse them into
        /// a caller type. The result is null when there was no reply or no rows.
        /// </summary>
        public static string GetResponseBridge(this DataBridgeModel.Root model) {
            var retModel = GetResponseBridge<DataBridgeModel.Root, DataBridgeModel.Resp>(model);
            return retModel?.items?.GetJson();
        }

        public static TResult GetResponseBridge<TResult>(this DataBridgeModel.Root model) {
            var responseText = GetResponseBridge(model);
            return responseText.NotEmpty() && !responseText.IsNotFound()
                ? responseText.GetObjectFromJson<TResult>() : Activator.CreateInstance<TResult>();
        }

        /// <summary>
        /// The model is filled only from the arguments, and any that are null are left out of the
        /// JSON by the model's ignore rules.
        /// </summary>
        public static WhatsBridgeModel.Root GetBridgeWhats(
          this object request,
          string site = null,
          string auth = null,
          string to = null,
          string msg = null,
          string b64 = null,
          string type = null) {
            return new WhatsBridgeModel.Root {
                site = site,
                auth = auth,
                data = new() {
                    to = to,
                    msg = msg,
                    b64 = b64,
                    type = type
                }
            };
        }

        /// <summary>
        /// Returns the whole reply, sts and msg included, as JSON.
        /// </summary>
        public static string GetResponseBridge(this WhatsBridgeModel.Root model) {
            var retModel = GetResponseBridge<WhatsBridgeModel.Root, WhatsBridgeModel.Resp>(model);
            return retModel?.GetJson();
        }

        public static TResult GetResponseBridge<TResult>(this WhatsBridgeModel.Root model) {
            var responseText = GetResponseBridge(model);
            return responseText.NotEmpty() && !responseText.IsNotFound()
                ? responseText.GetObjectFromJson<TResult>() : Activator.CreateInstance<TResult>();
        }
    }
}
