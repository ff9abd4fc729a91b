/*
 * Builds deferred OData queries for the Bing Search API: Web, Image and Video each hand Search
 * their entity set name and alternating option names and values, and Search appends only the
 * options that are not null. Results map onto WebResult, ImageResult and VideoResult, each keyed
 * on ID. Nothing is sent until the caller executes or enumerates the returned query.
 */
using System;
using System.Data.Services.Client;
using System.Data.Services.Common;
using System.Globalization;

namespace MyPhoneApp
{
    /// <summary>
    /// Client of the Bing Search API: each method builds the query for one kind of result
    /// </summary>
    public class BingSearchContainer : DataServiceContext
    {
        /// <summary>
        /// Source names are appended to serviceRoot, so a root ending in /v1 gives requests such as
        /// .../v1/Web()?Query='cat'.
        /// </summary>
        public BingSearchContainer(Uri serviceRoot)
            : base(serviceRoot)
        {
        }

        public DataServiceQuery<WebResult> Web(String Query, String Options, String WebSearchOptions, String Market,
            String Adult, Double? Latitude, Double? Longitude, String WebFileType)
        {
            // Each pair is a name, then its value, and the order of the pairs here is the order of
            // the options in the request URI.
            return Search<WebResult>("Web", "Query", Query, "Options", Options, "WebSearchOptions", WebSearchOptions,
                "Market", Market, "Adult", Adult, "Latitude", Latitude, "Longitude", Longitude, "WebFileType", WebFileType);
        }

        public DataServiceQuery<ImageResult> Image(String Query, String Options, String Market, String Adult,
            Double? Latitude, Double? Longitude, String ImageFilters)
        {
            return Search<ImageResult>("Image", "Query", Query, "Options", Options, "Market", Market, "Adult", Adult,
                "Latitude", Latitude, "Longitude", Longitude, "ImageFilters", ImageFilters);
        }

        public DataServiceQuery<VideoResult> Video(String Query, String Options, String Market, String Adult,
            Double? Latitude, Double? Longitude, String VideoFilters, String VideoSortBy)
        {
            return Search<VideoResult>("Video", "Query", Query, "Options", Options, "Market", Market, "Adult", Adult,
                "Latitude", Latitude, "Longitude", Longitude, "VideoFilters", VideoFilters, "VideoSortBy", VideoSortBy);
        }

        /// <summary>
        /// Adds each option that is given, as name and value pairs, text quoted as an OData string
        /// </summary>
        private DataServiceQuery<T> Search<T>(string source, params object[] options)
        {
            DataServiceQuery<T> query = CreateQuery<T>(source);
            // Steps by two over the name and value pairs, so an odd count of options would read
            // past the end of the array and throw.
            for (int i = 0; i < options.Length; i += 2)
            {
                // This is null unless the value is text; a boxed Double such as Latitude 1.5 goes
                // to Convert and is written invariantly as 1.5, never 1,5.
                string text = options[i + 1] as string;
                // A null Double? boxes to null, so unset numbers are skipped like unset text,
                // while an empty string is not null and is sent as ''.
                if (options[i + 1] != null)
                    query = query.AddQueryOption((string)options[i], text != null ? "'" + text.Replace("'", "''") + "'"
                        : Convert.ToString(options[i + 1], CultureInfo.InvariantCulture));
            }
            return query;
        }
    }

    [DataServiceKey("ID")]
    public class WebResult
    {
        public Guid ID { get; set; }
        public String Title { get; set; }
        public String Description { get; set; }
        public String Url { get; set; }
    }

    [DataServiceKey("ID")]
    public class ImageResult
    {
        public Guid ID { get; set; }
        public String Title { get; set; }
        public String MediaUrl { get; set; }
    }

    [DataServiceKey("ID")]
    public class VideoResult
    {
        public Guid ID { get; set; }
        public String Title { get; set; }
        public String MediaUrl { get; set; }
    }
}
