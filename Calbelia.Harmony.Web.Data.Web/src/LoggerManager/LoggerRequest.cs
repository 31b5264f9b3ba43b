/*
 * Defines the contracts for log submissions and a JSON converter for their message payload.
 * LoggerRequest and LogRequest map their properties to short JSON keys through DataMember names,
 * and LogRequest builds its nested Id object in its constructor. MHLogRequest<T> carries a generic
 * message that Json.NET writes through CalbeliaObjectConverter. That converter flattens a
 * collection of ClientSideLogEntry into a JSON array of "key : value" strings and hands any other
 * value back to the serializer. The converter only writes; reading throws.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.Data.Web.LoggerManager
{
    [DataContract]
    public class LoggerRequest
    {
        [DataMember( Name = "logId" )]
        public Guid LogId { get; set; }

        [DataMember( Name = "dt" )]
        public String EventDate { get; set; }

        [DataMember( Name = "ts" )]
        public String TimeStamp { get; set; }

        [DataMember( Name = "name" )]
        public String Name { get; set; }

        /// <summary>
        /// These three properties are typed as Object, so their JSON shape depends on whatever
        /// value is assigned at runtime.
        /// </summary>
        [DataMember( Name = "hubSerial" )]
        public Object HubSerial { get; set; }

        [DataMember( Name = "status" )]
        public Object Status { get; set; }

        [DataMember( Name = "security" )]
        public Object Security { get; set; }
    }

    [DataContract]
    public class LogRequest
    {
        public LogRequest() 
        { 
            // Created up front so callers can set Id.AccountId on a new request without a null
            // check.
            this.Id = new Id();
        }

        [DataMember( Name = "msg" )]
        public Object Message { get; set; }

        [DataMember( Name = "email" )]
        public string Email { get; set; }

        [DataMember( Name = "id" )]
        public Id Id { get; set; }

        [DataMember( Name = "date" )]
        public DateTime SubmittedDate { get; set; }

        [DataMember( Name = "mode" )]
        public String Mode { get; set; }

        [DataMember( Name = "clientType" )]
        public String ClientType { get; set; }

       
        [DataMember(Name = "host")]
        public String Host { get; set; }

        [DataMember(Name = "crashcode")]
        public String CrashCode { get; set; }

        [DataMember(Name = "crashtype")]
        public String CrashType { get; set; }
    }

    [DataContract]
    public class Id
    {
        [DataMember( Name = "accountId" )]
        public String AccountId { get; set; }
    }

    [DataContract]
    public class MHLogRequest<T>
    {
        [DataMember( Name = "emailhash" )]
        public String EmailHash { get; set; }

        [DataMember( Name = "accountid" )]
        public String AccountId { get; set; }

        [DataMember( Name = "MHHost" )]
        public String MHHost { get; set; }

        [DataMember( Name = "sourcename" )]
        public String SourceName { get; set; }

        [DataMember( Name = "eventtype" )]
        public String EventType { get; set; }

        /// <summary>
        /// NullValueHandling.Ignore makes Json.NET drop this key when the value is null; the next
        /// two properties behave the same way.
        /// </summary>
        [DataMember( Name = "errorcode" )]
        [JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
        public String ErrorCode { get; set; }

        [DataMember( Name = "mhexceptionmessage" )]
        [JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
        public String MHExceptionMessage { get; set; }

        [DataMember( Name = "stacktrace" )]
        [JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
        public String StackTrace { get; set; }

        /// <summary>
        /// Json.NET writes this payload through CalbeliaObjectConverter instead of its default
        /// handling.
        /// </summary>
        [DataMember( Name = "mhmessage" )]
        [JsonConverter( typeof( CalbeliaObjectConverter ) )]
        public T MHMessage { get; set; }

    }

    /// <summary>
    /// Write-only Json.NET converter for the MHMessage payload.
    /// </summary>
    public class CalbeliaObjectConverter : JsonConverter
    {
        /// <summary>
        /// For example, one entry with parameters {a: 1} and date d is written as ["a :
        /// 1","DateTime : d","End of Section"].
        /// </summary>
        public override void WriteJson( JsonWriter writer, Object value, JsonSerializer serializer )
        {
            if( value is ObservableCollection<ClientSideLogEntry> )
            {
                List<String> logParams = new List<String>();

                foreach( ClientSideLogEntry entry in ( ( value as ObservableCollection<ClientSideLogEntry> ) as
                        Collection<ClientSideLogEntry> ) )
                {
                    // Null entries are skipped entirely and add no section marker.
                    if( entry != null )
                    {
                        // An entry without parameters still gets its "End of Section" line but no
                        // DateTime line.
                        if( null != entry.Parameters )
                        {
                            foreach( KeyValuePair<String, String> parameter in entry.Parameters )
                            {
                                // A null key or value becomes empty text, so a pair with a null
                                // value writes "key : ".
                                logParams.Add( ( ( parameter.Key == null ) ? String.Empty : parameter.Key.ToString() ) +
                                    " : " + ( parameter.Value == null ? String.Empty : parameter.Value ) );
                            }
                            // A null LogDateTime yields "DateTime : " with nothing after it.
                            logParams.Add( "DateTime : " + ( ( entry.LogDateTime == null ) ? String.Empty :
                                  entry.LogDateTime ) );
                        }
                        logParams.Add( "End of Section" );
                    }          
                }
                // If the collection is empty or holds only null entries, nothing is written for
                // this value.
                if( logParams.Count() > 0 )
                {
                    // The list is serialized to a JSON array string and emitted raw, so it appears
                    // as an array rather than as a quoted string.
                    writer.WriteRawValue( JsonConvert.SerializeObject( logParams ) );
                }
            }
            else
            {
                // Any value other than a ClientSideLogEntry collection falls back to the
                // serializer passed in, with its settings.
                serializer.Serialize( writer, value );
            }
        }

        /// <summary>
        /// Matches only the exact ObservableCollection&lt;ClientSideLogEntry&gt; type; an instance
        /// is created here just to obtain that Type, and subclasses do not match.
        /// </summary>
        public override Boolean CanConvert( Type objectType )
        {
            ObservableCollection<ClientSideLogEntry> t = new ObservableCollection<ClientSideLogEntry>();
            return ( t.GetType().Equals( objectType ) );
        }

        /// <summary>
        /// Reading is not supported, so deserializing MHMessage through this converter throws
        /// NotSupportedException.
        /// </summary>
        public override Object ReadJson( JsonReader reader, Type objectType, Object existingValue,
            JsonSerializer serializer )
        {
            throw new NotSupportedException();
        }
    }
}
