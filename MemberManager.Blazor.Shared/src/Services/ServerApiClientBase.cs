using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using MemberManager.Blazor.Shared.Exceptions;
using MemberManager.Blazor.Shared.Models;
using MemberManager.Common.JsonConverters;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;

using Newtonsoft.Json;

namespace MemberManager.Blazor.Shared.Services
{
    /// <summary>
    /// Base class for preferred pattern of creating strongly typed Service API specific Client Classes which
    /// server HttpClients should inherit from 
    ///
    /// NOTE: for those needing to send claims securely the relevant action passed to the constructor of <see cref="HttpClient"/> i.e.
    /// 
    ///  services.AddHttpClient("ServerApiDemo", client => client.BaseAddress = new Uri("https://localhost:44330"))
    ///          .AddHttpMessageHandler(sp => sp.GetRequiredService<AllowedHostsAuthorizationMessageHandler>()
    ///          .ConfigureHandler(authorizedUrls: new[] { "https://localhost:44330/api/demo" }));
    /// </summary>
    public abstract class ServerApiClientBase
    {
        #region fieldsAndAutoProperties

        /// <summary>
        /// The only <see cref="HttpClient"/> that processes HTTP requests
        /// </summary>
        protected readonly HttpClient HttpClient;

        /// <summary>
        /// Only these methods get the serialized JSON attached as a body. For GET the object is
        /// still serialized but then discarded, so the request goes out with no content.
        /// </summary>
        private static readonly HttpMethod[] MethodsWithBody = new[]
        {
            HttpMethod.Delete, HttpMethod.Patch, HttpMethod.Post, HttpMethod.Put
        };

        #endregion fieldsAndAutoProperties

        #region constructor

        /// <summary>
        /// Constructor that takes the given IHttpClientFactory provided when instantiating an object
        /// derived from this base class, and a client name to create a named client based on configuration.
        /// </summary>
        /// <param name="httpFactory"></param>
        /// <param name="clientNameToCreate"></param>
        protected ServerApiClientBase(IHttpClientFactory httpFactory, string clientNameToCreate = "ServerApi")
        {
            // Fails fast at construction so a missing factory doesn't surface later as a null
            // reference on the first request.
            if(httpFactory == null) {
                throw new ArgumentNullException(nameof(httpFactory));
            }
            // A blank name is rejected rather than falling back to the default client, because a
            // whitespace name would silently create an unconfigured client with no base address.
            if(string.IsNullOrWhiteSpace(clientNameToCreate)) {
                throw new ArgumentNullException(nameof(clientNameToCreate));
            }
            // The named client carries the base address and any message handlers, for example the
            // one that attaches access tokens. Every relative URL is resolved against that base
            // address.
            HttpClient = httpFactory.CreateClient(clientNameToCreate);
            // Requests, responses, error bodies and the JSON helper all use this one converter
            // set, so both directions of a call serialize the same way.
            JsonConverters = CustomNewtonsoftJsonConverterRegistry.AllConverters;
        }
        #endregion constructor

        protected Newtonsoft.Json.JsonConverter[] JsonConverters { get; }

        #region metods

        /// <summary>
        /// Generic Post for an HttpClient to a specific App Server ApiController - inheritor then tells base class what should
        /// be expected back via <see cref="TReceived"/> generic type when calling this method.
        /// </summary>
        /// <typeparam name="TPosted">Indicates what type of object passed in the HttpRequest's body</typeparam>
        /// <typeparam name="TReceived">Indicates what type of object server response has as its body</typeparam>
        /// <param name="posted">The posted objec</param>
        /// <param name="relativeUrl">Relative url, as the URI is retrieved from the client being instantiated for API</param>
        /// <returns></returns>
        protected Task<TReceived> PostAsync<TPosted, TReceived>(TPosted posted, string relativeUrl) where TReceived : class
        {
            return SendAsync<TPosted, TReceived>(HttpMethod.Post, posted, relativeUrl);
        }

        /// <summary>
        /// Generic Post for an HttpClient to a specific App Server ApiController - inheritor then does not need to tell the base class what should
        /// be expected back via <see cref="TReceived"/> generic type 
        /// </summary>
        /// <typeparam name="TPosted">Indicates what type of object passed in the HttpRequest's body</typeparam>
        /// <param name="posted">The posted objec</param>
        /// <param name="relativeUrl">Relative url, as the URI is retrieved from the client being instantiated for API</param>
        /// <returns></returns>
        protected Task PostAsync<TPosted>(TPosted posted, string relativeUrl)
        {
            return SendAsync(HttpMethod.Post, posted, relativeUrl);
        }

        /// <summary>
        /// Generic Post for an HttpClient to a specific App Server ApiController where <see cref="MultipartFormDataContents>"/> is posted,
        /// rather than the inheritor using the derived converter to take an <see cref="object"/> and post the serialized json.
        ///
        /// Inheritor then tells base class what should be expected back via <see cref="TReceived"/> generic type when calling this method.
        /// </summary>
        /// <typeparam name="TReceived">Indicates what type of object server response has as its body</typeparam>
        /// <param name="content">Instance of MultipartFormDataContent that needs to be posted</param>
        /// <param name="relativeUrl">Relative url, as the URI is retrieved from the client being instantiated for API</param>
        /// <returns></returns>
        protected Task<TReceived> PostAsync<TReceived>(MultipartFormDataContent content, string relativeUrl) where TReceived : class
        {
            return SendAsync<TReceived>(HttpMethod.Post, content, relativeUrl);
        }

        /// <summary>
        /// Generic Post NONE for an HttpClient (e.g. to "hit" a Http endpoint that doesn't have either a body or a response)
        /// </summary>
        /// <param name="relativeUrl">Relative url, as the URI is retrieved from the client being instantiated for API</param>
        /// <returns></returns>
        protected async Task PostAsync(string relativeUrl)
        {
            // No body is sent, and any response body is ignored. Only the status code matters
            // here.
            using var requestMessage = CreateEmptyRequestMessage(HttpMethod.Post, relativeUrl);
            // A token exception is not caught here, unlike the SendAsync overloads, so it reaches
            // the caller rather than triggering a redirect.
            using var response       = await HttpClient.SendAsync(requestMessage);
            await EnsureResponseIsSuccessAsync(response);
        }

        /// <summary>
        /// Generic Put for an HttpClient to a specific App Server ApiController - inheritor then does tell the base class what should
        /// be expected back via <see cref="TReceived"/> generic type when calling this method.
        /// </summary>
        /// <typeparam name="TPosted">Indicates what type of object passed in the HttpRequest's body (i.e. what derived class should be posting OUT)</typeparam>
        /// <typeparam name="TReceived">Indicates what type of object server response has as its body (i.e. what derived class is expecting back)</typeparam>
        /// <param name="posted">The posted objec</param>
        /// <param name="relativeUrl">Relative url, as the URI is retrieved from the client being instantiated for API</param>
        /// <returns></returns>
        protected Task<TReceived> PutAsync<TPosted, TReceived>(TPosted posted, string relativeUrl) where TReceived : class
        {
            return SendAsync<TPosted, TReceived>(HttpMethod.Put, posted, relativeUrl);
        }

        /// <summary>
        /// Generic Put for an HttpClient to a specific App Server ApiController - inheritor then does not need to tell the base class what should
        /// be expected back
        /// </summary>
        /// <typeparam name="TPosted">Indicates what type of object passed in the HttpRequest's body (i.e. what derived class should be posting OUT)</typeparam>
        /// <param name="posted">The posted objec</param>
        /// <param name="relativeUrl">Relative url, as the URI is retrieved from the client being instantiated for API</param>
        /// <returns></returns>
        protected Task PutAsync<TPosted>(TPosted posted, string relativeUrl)
        {
            return SendAsync(HttpMethod.Put, posted, relativeUrl);
        }

        /// <summary>
        /// Generic Put for an HttpClient to a specific App Server ApiController where <see cref="MultipartFormDataContents>"/> is posted,
        /// rather than the inheritor using the derived converter to take an <see cref="object"/> and post the serialized json.
        ///
        /// Inheritor then does tell the base class what should be expected back via <see cref="TReceived"/> generic type when calling this method.
        /// </summary>
        /// <typeparam name="TReceived">Indicates what type of object server response has as its body (i.e. what derived class is expecting back)</typeparam>
        /// <param name="content">Instance of MultipartFormDataContent that needs to be posted</param>
        /// <param name="relativeUrl">Relative url, as the URI is retrieved from the client being instantiated for API</param>
        /// <returns></returns>
        protected Task<TReceived> PutAsync<TReceived>(MultipartFormDataContent content, string relativeUrl) where TReceived : class
        {
            return SendAsync<TReceived>(HttpMethod.Put, content, relativeUrl);
        }

        /// <summary>
        /// Generic Patch for an HttpClient to a specific App Server ApiController - inheritor then does tell the base class what should
        /// be expected back via <see cref="TReceived"/> generic type when calling this method.
        /// </summary>
        /// <typeparam name="TPosted">Indicates what type of object passed in the HttpRequest's body (i.e. what derived class should be posting OUT)</typeparam>
        /// <typeparam name="TReceived">Indicates what type of object server response has as its body (i.e. what derived class is expecting back)</typeparam>
        /// <param name="posted">The posted object</param>
        /// <param name="relativeUrl">Relative url, as the URI is retrieved from the client being instantiated for API</param>
        /// <returns></returns>
        protected Task<TReceived> PatchAsync<TPosted, TReceived>(TPosted posted, string relativeUrl) where TReceived : class
        {
            return SendAsync<TPosted, TReceived>(HttpMethod.Patch, posted, relativeUrl);
        }

        /// <summary>
        /// Generic Patch for an HttpClient to a specific App Server ApiController - inheritor then does not need to tell the base class what should
        /// be expected back
        /// </summary>
        /// <typeparam name="TPosted">Indicates what type of object passed in the HttpRequest's body (i.e. what derived class should be posting OUT)</typeparam>
        /// <param name="posted">The posted object</param>
        /// <param name="relativeUrl">Relative url, as the URI is retrieved from the client being instantiated for API</param>
        /// <returns></returns>
        protected Task PatchAsync<TPosted>(TPosted posted, string relativeUrl)
        {
            return SendAsync(HttpMethod.Patch, posted, relativeUrl);
        }

        /// <summary>
        /// Generic Get for an HttpClient to a specific App Server ApiController for even lists of model or a simple model - inheritor then tells base class what should
        /// be expected back via <see cref="TReceived"/> generic type when calling this method.
        /// </summary>
        /// <typeparam name="TReceived">Indicates what type of object server response has as its body</typeparam>
        /// <param name="relativeUrl">Relative url, as the URI is retrieved from the client being instantiated for API</param>
        /// <returns></returns>
        protected Task<TReceived> GetAsync<TReceived>(string relativeUrl) where TReceived : class
        {
            // The GET goes through the body-carrying overload with an empty anonymous object. GET
            // is not in MethodsWithBody, so no content is attached.
            return SendAsync<TReceived>(HttpMethod.Get, relativeUrl);
        }

        /// <summary>
        /// Convenience Generic Get for an HttpClient to a specific App Server ApiController for specific List of model - inheritor then tells base class what should
        /// be expected back via <see cref="TReceived"/> generic type when calling this method.
        /// </summary>
        /// <typeparam name="TReceived">Indicates what type of object server response has as its body</typeparam>
        /// <param name="relativeUrl">Relative url, as the URI is retrieved from the client being instantiated for API</param>
        /// <returns>
        /// <see cref="List{TReceived}"/>
        /// </returns>
        protected Task<List<TReceived>> GetListAsync<TReceived>(string relativeUrl) where TReceived : class
        {
            // Shorthand for GetAsync<List<T>>. It returns null, not an empty list, on 204 No
            // Content or when the token redirect occurs.
            return SendAsync<List<TReceived>>(HttpMethod.Get, relativeUrl);
        }

        /// <summary>
        /// Generic Delete for an HttpClient to a specific App Server ApiController that expects no body back
        /// </summary>
        /// <param name="relativeUrl">Relative url, as the URI is retrieved from the client being instantiated for API</param>
        /// <returns></returns>
        protected async Task DeleteAsync(string relativeUrl)
        {
            // A token exception from this call propagates to the caller. It is not turned into a
            // redirect here.
            using var requestMessage = CreateEmptyRequestMessage(HttpMethod.Delete, relativeUrl);
            using var response       = await HttpClient.SendAsync(requestMessage);
            await EnsureResponseIsSuccessAsync(response);
        }

        /// <summary>
        /// Generic Delete for an HttpClient to a specific App Server ApiController for even lists of model or a simple model - inheritor then tells base class what should
        /// be expected back via <see cref="TReceived"/> generic type when calling this method.
        /// </summary>
        /// <typeparam name="TReceived">Indicates what type of object server response has as its body</typeparam>
        /// <param name="relativeUrl">Relative url, as the URI is retrieved from the client being instantiated for API</param>
        /// <returns></returns>
        protected Task<TReceived> DeleteAsync<TReceived>(string relativeUrl) where TReceived : class
        {
            return SendAsync<TReceived>(HttpMethod.Delete, relativeUrl);
        }

        /// <summary>
        /// Overload of <see cref="SendAsync{TSent, TReceived}(HttpMethod,TSent,string)"/> for requests that
        /// do not have a body.  The <see cref="HttpMethod"/> should not be a method that goes to a server API endpoint
        /// with a body as HTTP messages should not have a body for those types of Http Methods
        /// like Get/Delete.
        /// </summary>
        /// <typeparam name="TReceived">The type of object in the response's body</typeparam>
        /// <param name="method">The Http Method (Post, Put, Delete etc.) that is being used</param>
        /// <param name="relativeUrl">Relative url, as the URI is retrieved from the client being instantiated for API</param>
        /// <returns></returns>
        protected Task<TReceived> SendAsync<TReceived>(HttpMethod method, string relativeUrl)  where TReceived : class
        {
            // An empty object stands in for the body. For DELETE it is serialized as "{}" and
            // sent, because DELETE is in MethodsWithBody and the object is not null.
            return SendAsync<object, TReceived>(method, new { }, relativeUrl);
        }

        /// <summary>
        /// Handling method to take the give objects and convert them into the specific request body for the given type,
        /// handles async code for the client
        /// </summary>
        /// <typeparam name="TSent">The type that the HttpRequestMessage's body will have</typeparam>
        /// <typeparam name="TReceived">The type of object in the response's body</typeparam>
        /// <param name="method">The Http Method (Post, Put, Delete etc.) that is being used</param>
        /// <param name="sentObject">The object that will be sent to the API as the body</param>
        /// <param name="relativeUrl">Relative url, as the URI is retrieved from the client being instantiated for API</param>
        /// <returns></returns>
        protected async Task<TReceived> SendAsync<TSent, TReceived>(HttpMethod method, TSent sentObject, string relativeUrl)  where TReceived : class
        {
            // Serialization happens even when no body will be attached, so a value the converters
            // cannot serialize throws even on GET.
            var serializedSentObject = JsonConvert.SerializeObject(sentObject, JsonConverters);
            using var requestMessage = CreateEmptyRequestMessage(method, relativeUrl);
            // A null sentObject means no content at all, rather than a JSON "null" body.
            if(MethodsWithBody.Contains(method) && sentObject != null) {
                requestMessage.Content = new StringContent(serializedSentObject, Encoding.UTF8, "application/json");
            }
            HttpResponseMessage sentResponse;
            try {
                sentResponse = await HttpClient.SendAsync(requestMessage);
            }
            catch(AccessTokenNotAvailableException tokenException) {
                tokenException.Redirect();
                return null;
            }
            // The response is only put under a using after the try, because the catch returns
            // early and there would be nothing to dispose.
            using var response = sentResponse;
            await EnsureResponseIsSuccessAsync(response);
            // This check comes after the success check and before reading the body, because 204
            // has no JSON to deserialize.
            if(response.StatusCode == HttpStatusCode.NoContent) {
                return null;
            }
            var serializedResponse = await response.Content.ReadAsStringAsync();
            // A string result is returned as the raw body text instead of being JSON-decoded, so a
            // JSON string response keeps its surrounding quotes.
            return typeof(TReceived).IsClass && typeof(TReceived) != typeof(string) ? 
                JsonConvert.DeserializeObject<TReceived>(serializedResponse, JsonConverters) : 
                serializedResponse as TReceived;
        }

        /// <summary>
        /// Handling method to take the give objects and convert them into the specific request body for the given type,
        /// handles async code for the client
        /// </summary>
        /// <typeparam name="TSent">The type that the HttpRequestMessage's body will have</typeparam>
        /// <param name="method">The Http Method (Post, Put, Delete etc.) that is being used</param>
        /// <param name="sentObject">The object that will be sent to the API as the body</param>
        /// <param name="relativeUrl">Relative url, as the URI is retrieved from the client being instantiated for API</param>
        /// <returns></returns>
        protected async Task SendAsync<TSent>(HttpMethod method, TSent sentObject, string relativeUrl)
        {
            if(method == null) {
                throw new ArgumentNullException(nameof(method));
            }
            if(string.IsNullOrWhiteSpace(relativeUrl)) {
                throw new ArgumentNullException(nameof(relativeUrl));
            }
            var serializedSentObject = JsonConvert.SerializeObject(sentObject, JsonConverters);
            using var requestMessage = CreateEmptyRequestMessage(method, relativeUrl);
            if(MethodsWithBody.Contains(method) && sentObject != null) {
                requestMessage.Content = new StringContent(serializedSentObject, Encoding.UTF8, "application/json");
            }
            // The response is disposed inside the try. A ServerApiException from the status check
            // is not caught here and reaches the caller.
            try {
                using var response = await HttpClient.SendAsync(requestMessage);
                await EnsureResponseIsSuccessAsync(response);
            }
            catch(AccessTokenNotAvailableException tokenException) {
                // The method ends after the redirect, so the caller sees a completed task with no
                // error.
                tokenException.Redirect();
            }
        }

        /// <summary>
        /// Handling method to take the give objects and convert them into the specific request body for the given type,
        /// handles async code for the client
        /// </summary>
        /// <typeparam name="TReceived">The type of object in the response's body</typeparam>
        /// <param name="method">The Http Method (Post, Put, Delete etc.) that is being used</param>
        /// <param name="content">Instance of MultipartFormDataContent that needs to be posted</param>
        /// <param name="relativeUrl">Relative url, as the URI is retrieved from the client being instantiated for API</param>
        /// <returns></returns>
        protected async Task<TReceived> SendAsync<TReceived>(HttpMethod method, MultipartFormDataContent content, string relativeUrl) where TReceived : class
        {
            if(method == null) {
                throw new ArgumentNullException(nameof(method));
            }
            if(content == null) {
                throw new ArgumentNullException(nameof(content));
            }
            if(string.IsNullOrWhiteSpace(relativeUrl)) {
                throw new ArgumentNullException(nameof(relativeUrl));
            }
            using var request = CreateEmptyRequestMessage(method, relativeUrl);
            // The caller's multipart content is handed to the request and is disposed along with
            // it when this method returns.
            request.Content = content;
            HttpResponseMessage sentResponse;
            try {
                sentResponse = await HttpClient.SendAsync(request);
            }
            catch(AccessTokenNotAvailableException tokenException) {
                tokenException.Redirect();
                return null;
            }
            using var response = sentResponse;
            await EnsureResponseIsSuccessAsync(response);
            // Unlike the JSON overload, the body is read before the 204 check. That is harmless
            // because a 204 body is empty.
            var serializedResponse = await response.Content.ReadAsStringAsync();
            if(response.StatusCode == HttpStatusCode.NoContent) {
                return null;
            }
            return typeof(TReceived).IsClass && typeof(TReceived) != typeof(string) ?
                JsonConvert.DeserializeObject<TReceived>(serializedResponse, JsonConverters) : 
                serializedResponse as TReceived;
        }


        /// <summary>
        /// Sets up the request ready to be sent, specifically telling consuming/calling classes what
        /// external api URL this class is now pointing at to send the request object to
        /// </summary>
        /// <param name="method">Http Method (Post, Put, Delete etc.) that is being used</param>
        /// <param name="relativeUrl">Relative url, as the URI is retrieved from the client being instantiated</param>
        /// <returns>Instance of <see cref="HttpRequestMessage"/> with the relative URL established and stored so others can work off it, e.g. POSTing a ContentObject</returns>
        protected HttpRequestMessage CreateEmptyRequestMessage(HttpMethod method, string relativeUrl)
        {
            if(method == null) {
                throw new ArgumentNullException(nameof(method));
            }
            if(string.IsNullOrWhiteSpace(relativeUrl)) {
                throw new ArgumentNullException(nameof(relativeUrl));
            }
            var request = new HttpRequestMessage(method, new Uri(HttpClient.BaseAddress, relativeUrl));            
            return request;
        }

        /// <summary>
        /// Checks to see if the <see cref="response"/> contains a success status code, if not
        /// then an exception detailing as clearly as possible what the failure reason was
        /// is thrown
        /// </summary>
        /// <param name="response">The <see cref="HttpResponseMessage"/> received from the client</param>
        protected async Task EnsureResponseIsSuccessAsync(HttpResponseMessage response)
        {
            if(response == null) {
                throw new ArgumentNullException(nameof(response));
            }
            // The request message is needed below to name the method and URI in the error text.
            if(response.RequestMessage == null) {
                throw new InvalidOperationException(
                    $"Supplied instance of {nameof(HttpResponseMessage)} has no associated request message");
            }
            if(response.IsSuccessStatusCode) {
                return;
            }
            // 413 is handled before reading the body because the server or proxy may send a
            // non-JSON page for it. Callers receive a fixed upload-size message instead.
            if(response.StatusCode == HttpStatusCode.RequestEntityTooLarge) {
                throw new ServerApiException("Total size of all the File(s) are too Large. Try " +
                    "uploading them individually. If the problem persists, please contact Support");
            }
            var serializedErrorResponse = await response.Content.ReadAsStringAsync();
            // With an empty error body there is nothing to deserialize, so the message is built
            // from the method, URI and status code, for example "Failure making a GET request ...
            // Got NotFound back."
            if(string.IsNullOrWhiteSpace(serializedErrorResponse)) {
                throw new ServerApiException($"Failure making a {response.RequestMessage.Method} request to the server at address of " +
                    $"{response.RequestMessage.RequestUri}. Got {response.StatusCode} back.");
            }
            // A non-empty error body is expected to be a ServerErrorResponse. A body that is not
            // valid JSON makes this line throw a Newtonsoft exception instead of a
            // ServerApiException.
            var errorResponse = JsonConvert.DeserializeObject<ServerErrorResponse>(serializedErrorResponse, JsonConverters);
            throw new ServerApiException(errorResponse);
        }

        /// <summary>
        /// Convenience function to perform the usual cumbersome set up of wrapping an object in a " " delimited
        /// <see cref="StringContent"/>
        /// </summary>
        /// <param name="value">Value to be sent in a generic manner</param>
        /// <returns>Instance of <see cref="StringContent"/></returns>
        protected StringContent CreateJsonStringContent(object value)
        {
            return new(
                JsonConvert.SerializeObject(value, JsonConverters), Encoding.UTF8, "application/json");
        }
        #endregion methods
    }
}
