/*
 * Lets a form model carry its payload as a JSON string and read it back as a typed object. The
 * generic subclass marks JsonData as required and deserializes it on first access to Data, using
 * date-only and time-only converters.
 */
using MemberManager.Common.JsonConverters;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Common
{
    public abstract class MultipartFormDataModelBase<TData> : MultipartFormDataModelBase where TData : class
    {
        [Required(AllowEmptyStrings = false)] public override string JsonData { get; set; }

        private readonly JsonConverter[] customJsonConverters;
        public TData Data
        {
            get
            {
                if (string.IsNullOrWhiteSpace(JsonData))
                {
                    return null;
                }

                // The result is cached: reassigning JsonData after the first read still returns
                // the old object, while a null result is deserialized again on the next access.
                deserialized ??= JsonConvert.DeserializeObject<TData>(JsonData, customJsonConverters);

                return deserialized;
            }
        }

        private TData deserialized;
    
        protected MultipartFormDataModelBase()
        {
            this.customJsonConverters =
            [
                new DateOnlyJsonConverter(),
                new NullableDateOnlyJsonConverter(),
                new TimeOnlyJsonConverter(),
                new NullableTimeOnlyJsonConverter()
            ];
        }
    }
    public abstract class MultipartFormDataModelBase
    {
        public virtual string JsonData { get; set; }
    }
}
