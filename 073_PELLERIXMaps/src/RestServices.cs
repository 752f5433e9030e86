/*
 * Wraps web map services for routing, forward and reverse geocoding, imagery metadata, elevation
 * and tile-session creation behind static methods. Each method builds a URL or body, calls the
 * service with HttpWebRequest, and maps the XML or JSON reply into Route, Location,
 * ImageryMetadata, Point3D or GoogleSession objects. The static Backend property picks the service
 * for routing and geocoding at the moment a call runs, while imagery metadata and elevation always
 * go to the Bing server. Routing, geocoding, reverse geocoding and elevation each have a blocking
 * form, an awaitable form and a callback form; the callback form only enqueues a request object,
 * and one lazily started worker task runs the queue in order and hands user state and result to
 * the callback. Exceptions inside the request and parsing steps are caught and show up as null, an
 * empty list or false.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using WelnoTor;
using System.Security;
using Newtonsoft.Json;
using PELLERIX.Common;

namespace PELLERIX.Maps
{
    // Use Bing Maps REST services via asynchronous http requests to get driving route, geocode addresses, ... 
    public static class RestServices
    {
        // queued async calls are handled by queueWorker task
        private abstract class QueueItem
        {
            /// <summary>
            /// API key handed unchanged to the blocking method when the worker runs the item; the
            /// worker never consults CurrentBackendKey, so the caller must supply the key for
            /// whichever backend is active when the item is processed.
            /// </summary>
            public string Key { get; set; }
            /// <summary>
            /// Passed as the culture argument of the blocking call; GetElevationAsync never sets
            /// it, so elevation items carry null here, which does no harm because GetElevation
            /// takes no culture.
            /// </summary>
            public string Culture { get; set; }
            /// <summary>
            /// Opaque caller value that this class never reads; DoWork passes it back as the first
            /// callback argument so a caller can match a result to its request.
            /// </summary>
            public object UserState { get; set; }
        }
        /// <summary>
        /// Request for ReverseGeocode; its callback receives a single Location, or null when the
        /// lookup fails or the backend is not handled.
        /// </summary>
        private class ReverseGeocodeQueueItem : QueueItem
        {
            /// <summary>
            /// Geographic point with X as longitude and Y as latitude, the layout the URL builders
            /// in ReverseGeocode rely on.
            /// </summary>
            public Point2D Point { get; set; }
            public ReverseGeocodeResultHandler Callback { get; set; }
        }
        /// <summary>
        /// Request for GetElevation; Points is the caller's own list, which the worker lets
        /// GetElevation fill in place.
        /// </summary>
        private class GetElevationQueueItem : QueueItem
        {
            /// <summary>
            /// Same List instance the caller passed to GetElevationAsync; on success its Z values
            /// are overwritten on the worker thread before the callback runs, so the list is shared
            /// with that thread until then.
            /// </summary>
            public List<Point3D> Points { get; set; }
            /// <summary>
            /// Receives the user state and either the updated list or null when the request failed.
            /// </summary>
            public GetElevationResultHandler Callback { get; set; }
        }
        /// <summary>
        /// Request for Geocode; its callback receives a list of Location objects, which is empty
        /// rather than null when nothing was found or the call failed.
        /// </summary>
        private class GeocodeQueueItem : QueueItem
        {
            /// <summary>
            /// Free-text address; it is appended to the request URL as given, with no encoding done
            /// here.
            /// </summary>
            public string Query { get; set; }
            public GeocodeResultHandler Callback { get; set; }
        }
        /// <summary>
        /// Request for CalculateRoute; both flags are carried through to the route URL unchanged.
        /// </summary>
        private class RouteQueueItem : QueueItem
        {
            /// <summary>
            /// Start waypoint with X as longitude and Y as latitude; the URL writes it latitude
            /// first.
            /// </summary>
            public Point2D Start { get; set; }
            public Point2D End { get; set; }
            /// <summary>
            /// True selects travelMode=Walking, false selects Driving.
            /// </summary>
            public bool WalkingMode { get; set; }
            /// <summary>
            /// True adds optmz=distance to the URL; false adds no optimisation parameter at all.
            /// </summary>
            public bool ShortestWay { get; set; }
            public CalculateRouteResultHandler Callback { get; set; }
        }

        /// <summary>
        /// Shared between every caller thread that enqueues and the single worker that dequeues;
        /// ConcurrentQueue lets both sides work without a lock, and items come out in the order
        /// they were added.
        /// </summary>
        private static ConcurrentQueue<QueueItem> _Queue = new ConcurrentQueue<QueueItem>();
        /// <summary>
        /// The one worker task, or null when none has been started yet or after Shutdown;
        /// CheckWorker tests it for null to decide whether to start one.
        /// </summary>
        private static Task queueWorker = null;
        /// <summary>
        /// Set only by Shutdown and never cleared, so once true the worker loop ends and
        /// CheckWorker never starts another worker in this process.
        /// </summary>
        private static bool _Shutdown = false;

        // RestService backend
        public static RestServiceBackend Backend { get; set; } = RestServiceBackend.rsbMapQuest;

        // worker loop, started by CheckWorker
        private static void DoWork()
        {
            // The flag is checked only between items, so a request already being processed
            // finishes and its callback still fires before the loop exits.
            while (!_Shutdown)
            {
                QueueItem item = null;
                // TryDequeue never blocks and returns false on an empty queue; that sends the loop
                // to the 10 ms sleep below instead of spinning on the CPU.
                if (_Queue.TryDequeue(out item))
                {
                    // Dispatch on the runtime type of the item. Each branch calls the matching
                    // blocking method on this worker thread, so queued requests run strictly one
                    // at a time and a slow reply delays everything queued behind it.
                    if (item is ReverseGeocodeQueueItem)
                    {
                        var req = item as ReverseGeocodeQueueItem;
                        // Backend is read inside ReverseGeocode, so the service used is the one
                        // selected when the item is processed, not the one selected when it was
                        // enqueued.
                        var res = ReverseGeocode(item.Key, item.Culture, req.Point);
                        // A null callback makes the request fire-and-forget; otherwise the user
                        // state and the result, in that order, go to Helper.callDispatcherDelegate
                        // as the delegate's argument array.
                        if (req.Callback != null) Helper.callDispatcherDelegate(req.Callback, new object[] { item.UserState, res });
                    }
                    else if (item is GeocodeQueueItem)
                    {
                        var req = item as GeocodeQueueItem;
                        // Geocode returns an empty list rather than null, so the callback always
                        // gets a list here.
                        var res = Geocode(item.Key, item.Culture, req.Query);
                        if (req.Callback != null) Helper.callDispatcherDelegate(req.Callback, new object[] { item.UserState, res });
                    }
                    else if (item is RouteQueueItem)
                    {
                        var req = item as RouteQueueItem;
                        // CalculateRoute handles only the Bing backend; with any other Backend
                        // value the callback receives null.
                        var res = CalculateRoute(item.Key, item.Culture, req.Start, req.End, req.WalkingMode, req.ShortestWay);
                        if (req.Callback != null) Helper.callDispatcherDelegate(req.Callback, new object[] { item.UserState, res });
                    }
                    else if (item is GetElevationQueueItem)
                    {
                        var req = item as GetElevationQueueItem;
                        // resPoints refers to the same list object as req.Points; passing it by
                        // ref lets GetElevation write Z values straight into the caller's list.
                        var resPoints = req.Points;
                        // GetElevation always queries the Bing server, whatever Backend is set to.
                        bool ok = GetElevation(item.Key, ref resPoints);
                        // On failure the callback gets null instead of the list, so a caller can
                        // tell failure from success; GetElevation writes heights only after its
                        // status and count checks pass.
                        if (!ok) resPoints = null;
                        if (req.Callback != null) Helper.callDispatcherDelegate(req.Callback, new object[] { item.UserState, resPoints });
                    }
                }
                else
                {
                    // sleep on empty queue
                    System.Threading.Thread.Sleep(10);
                }
            }
        }

        /// <summary>
        /// Called at the start of each callback-style method, so the worker is created by the first
        /// queued request. LongRunning asks the scheduler for a dedicated thread because DoWork
        /// loops for the life of the process. After Shutdown it does nothing, so later requests sit
        /// in the queue and are never processed.
        /// </summary>
        private static void CheckWorker()
        {
            // start worker in case it is not running
            if (!_Shutdown && queueWorker == null) queueWorker = Task.Factory.StartNew(DoWork, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Maps the current Backend to the key stored on Map for that service, returning the empty
        /// string for a backend value not listed. The request methods here take the key as a
        /// parameter and do not read this property themselves.
        /// </summary>
        public static string CurrentBackendKey
        {
            get
            {
                switch (Backend)
                {
                    case RestServiceBackend.rsbBing:
                        // A non-null Bing session key wins; only when it is null is the plain Bing
                        // Maps key returned.
                        if (Map.BingSessionKey != null) return Map.BingSessionKey;
                        return Map.BingMapsKey;
                    case RestServiceBackend.rsbGeofabrik:
                        return Map.GeoFabrikSearchKey;
                    case RestServiceBackend.rsbMapQuest:
                        return Map.MapQuestKey;
                    case RestServiceBackend.rsbAzure:
                        return Map.AzureMapsApiKey;
                    case RestServiceBackend.rsbGoogle:
                        return Map.GoogleApiKey;
                    default: return "";
                }
            }
        }

        /// <summary>
        /// Stops the worker after the item it is currently running and prevents any restart.
        /// Requests still in the queue, and any enqueued afterwards, never run and their callbacks
        /// never fire. Clearing queueWorker does not wait for the task to end.
        /// </summary>
        public static void Shutdown()
        {
            _Shutdown = true;
            queueWorker = null;
        }

        // Async driving route, start and end are two geographical points
        public static void CalculateRouteAsync(string key, string culture, Point2D start, Point2D end, bool walkingMode, bool shortestWay, object userState, CalculateRouteResultHandler callback)
        {
            // Ensures a worker exists for this request; without it the item would stay in the
            // queue with nothing to dequeue it.
            CheckWorker();
            // All arguments are captured in the item. The route is computed later on the worker
            // thread, with whatever Backend is in effect at that time.
            var item = new RouteQueueItem()
            {
                Key = key,
                Culture = culture,
                Start = start,
                End = end,
                WalkingMode = walkingMode,
                ShortestWay = shortestWay,
                UserState = userState,
                Callback = callback
            };
            // Returns at once; the route arrives only through the callback, and nothing is
            // reported if callback is null.
            _Queue.Enqueue(item);
        }

        // Sync driving route, start and end are two geographical points
        public static Route CalculateRoute(string key, string culture, Point2D start, Point2D end, bool walkingMode, bool shortestWay)
        {
            // Stays null unless the Bing branch gets as far as parsing a reply, so another
            // backend, a failed request or a body StatusCode other than 200 all return null.
            Route route = null;

            // Only Bing routing exists; MapQuest, Geofabrik, Azure and Google selections skip
            // straight to the return.
            if (Backend == RestServiceBackend.rsbBing)
            {
                // https://msdn.microsoft.com/en-gb/library/ff701717.aspx
                NumberFormatInfo nfi = new NumberFormatInfo();
                // Forces '.' as the decimal separator so coordinates are formatted the same under
                // every thread culture; formatting with a culture such as de-DE would write 47,3
                // and break the comma-separated waypoint pair.
                nfi.NumberDecimalSeparator = ".";
                // Waypoints are written latitude first with seven decimals: start X=8.5417,
                // Y=47.3769 gives wp.0=47.3769000,8.5417000. routeAttributes=routePath requests
                // the point list parsed below, o=xml selects the XML reply the XmlDocument code
                // expects, and culture and key are appended as given.
                string url = RestServers.Bing + "/REST/V1/Routes/Driving?wp.0=" + start.Y.ToString("F7", nfi) + "," + start.X.ToString("F7", nfi) + "&wp.1=" + end.Y.ToString("F7", nfi) + "," + end.X.ToString("F7", nfi)
                                + (shortestWay ? "&optmz=distance" : "")
                                + "&travelMode=" + (walkingMode ? "Walking" : "Driving") + "&routeAttributes=routePath&o=xml&c=" + culture + "&key=" + key;

                // Any exception, including a WebException from a non-success HTTP status or a
                // failure while reading the XML, jumps to the empty catch; execution then
                // continues at the return with whatever route holds at that point.
                try
                {
                    var httpReq = (HttpWebRequest)HttpWebRequest.Create(url);
                    httpReq.Method = "GET";
                    // 5000 ms, i.e. five seconds, limit for the synchronous GetResponse call.
                    httpReq.Timeout = 5000;
                    httpReq.ContentType = "text/plain; charset=utf-8";

                    // Blocks the calling thread, which is the worker thread for queued requests,
                    // until the reply arrives or the timeout elapses.
                    var httpRes = (HttpWebResponse)httpReq.GetResponse();
                    var xmlDoc = new XmlDocument();
                    // The whole body is parsed into memory before any field is read.
                    xmlDoc.Load(httpRes.GetResponseStream());


                    // Tests the StatusCode element inside the XML body, not the HTTP status line;
                    // any value other than 200 keeps route null.
                    if (Helper.getElementIntValue(xmlDoc.DocumentElement, "StatusCode") == 200)
                    {
                        // Descends ResourceSets, ResourceSet and Resources to the Route element
                        // whose children fill the result.
                        var route_el = Helper.getElement(Helper.getElement(Helper.getElement(Helper.getElement(xmlDoc.DocumentElement, "ResourceSets"), "ResourceSet"), "Resources"), "Route");
                        route = new Route();

                        route.Id = Helper.getElementValue(route_el, "Id");

                        var el = Helper.getElement(route_el, "BoundingBox");
                        route.BoundingBox = new BoundingBox();
                        route.BoundingBox.SouthLatitude = Helper.getElementDoubleValue(el, "SouthLatitude");
                        route.BoundingBox.WestLongitude = Helper.getElementDoubleValue(el, "WestLongitude");
                        route.BoundingBox.NorthLatitude = Helper.getElementDoubleValue(el, "NorthLatitude");
                        route.BoundingBox.EastLongitude = Helper.getElementDoubleValue(el, "EastLongitude");

                        // Units are copied as strings so callers know how to read TravelDistance
                        // and the two durations; no conversion happens here.
                        route.DistanceUnit = Helper.getElementValue(route_el, "DistanceUnit");
                        route.DurationUnit = Helper.getElementValue(route_el, "DurationUnit");
                        route.TravelDistance = Helper.getElementDoubleValue(route_el, "TravelDistance");
                        route.TravelDuration = Helper.getElementIntValue(route_el, "TravelDuration");
                        route.TravelDurationTraffic = Helper.getElementIntValue(route_el, "TravelDurationTraffic");

                        // The route geometry lives under RoutePath/Line as a sequence of Point
                        // elements.
                        var line = Helper.getElement(Helper.getElement(route_el, "RoutePath"), "Line");
                        route.RoutePath = new RoutePath();
                        route.RoutePath.Line = new List<Point2D>();
                        foreach (var point in Helper.getElements(line, "Point"))
                        {
                            // Point2D takes longitude first and latitude second, the reverse of
                            // the order in the request URL; each Point element adds one vertex in
                            // document order.
                            route.RoutePath.Line.Add(new Point2D(Helper.getElementDoubleValue(point, "Longitude"), Helper.getElementDoubleValue(point, "Latitude")));
                        }
                    }
                }
                catch (Exception e)
                {
                }
            }

            return route;
        }

        // Async driving route, start and end are two geographical points
        public async static Task<Route> CalculateRouteAsync2(string key, string culture, Point2D start, Point2D end, bool walkingMode, bool shortestWay)
        {
            // Awaitable counterpart of CalculateRoute with the same URL, parsing and null results.
            // It does not go through the worker queue, so calls run concurrently with queued work
            // and with each other.
            Route route = null;

            // As in the blocking form, only Bing routing is implemented.
            if (Backend == RestServiceBackend.rsbBing)
            {
                // https://msdn.microsoft.com/en-gb/library/ff701717.aspx
                NumberFormatInfo nfi = new NumberFormatInfo();
                nfi.NumberDecimalSeparator = ".";
                // Same waypoint layout as the blocking form; with shortestWay false and
                // walkingMode true the tail reads
                // &travelMode=Walking&routeAttributes=routePath&o=xml&c= followed by culture and
                // key.
                string url = RestServers.Bing + "/REST/V1/Routes/Driving?wp.0=" + start.Y.ToString("F7", nfi) + "," + start.X.ToString("F7", nfi) + "&wp.1=" + end.Y.ToString("F7", nfi) + "," + end.X.ToString("F7", nfi)
                                + (shortestWay? "&optmz=distance" : "") 
                                + "&travelMode=" + (walkingMode ? "Walking" : "Driving") + "&routeAttributes=routePath&o=xml&c=" + culture + "&key=" + key;

                try
                {
                    var httpReq = (HttpWebRequest)HttpWebRequest.Create(url);
                    httpReq.Method = "GET";
                    httpReq.Timeout = 5000;
                    httpReq.ContentType = "text/plain; charset=utf-8";

                    // Only the wait for the reply is asynchronous; XmlDocument.Load below reads
                    // the response stream synchronously on whichever thread resumes the method.
                    var httpRes = (HttpWebResponse)await httpReq.GetResponseAsync();
                    var xmlDoc = new XmlDocument();
                    xmlDoc.Load(httpRes.GetResponseStream());
                    

                    // Same body-level StatusCode test as the blocking version; a non-200 value
                    // returns null.
                    if (Helper.getElementIntValue(xmlDoc.DocumentElement, "StatusCode") == 200)
                    {
                        var route_el = Helper.getElement(Helper.getElement(Helper.getElement(Helper.getElement(xmlDoc.DocumentElement, "ResourceSets"), "ResourceSet"), "Resources"), "Route");
                        route = new Route();

                        route.Id = Helper.getElementValue(route_el, "Id");

                        var el = Helper.getElement(route_el, "BoundingBox");
                        route.BoundingBox = new BoundingBox();
                        route.BoundingBox.SouthLatitude = Helper.getElementDoubleValue(el, "SouthLatitude");
                        route.BoundingBox.WestLongitude = Helper.getElementDoubleValue(el, "WestLongitude");
                        route.BoundingBox.NorthLatitude = Helper.getElementDoubleValue(el, "NorthLatitude");
                        route.BoundingBox.EastLongitude = Helper.getElementDoubleValue(el, "EastLongitude");

                        route.DistanceUnit = Helper.getElementValue(route_el, "DistanceUnit");
                        route.DurationUnit = Helper.getElementValue(route_el, "DurationUnit");
                        route.TravelDistance = Helper.getElementDoubleValue(route_el, "TravelDistance");
                        route.TravelDuration = Helper.getElementIntValue(route_el, "TravelDuration");
                        route.TravelDurationTraffic = Helper.getElementIntValue(route_el, "TravelDurationTraffic");

                        var line = Helper.getElement(Helper.getElement(route_el, "RoutePath"), "Line");
                        route.RoutePath = new RoutePath();
                        route.RoutePath.Line = new List<Point2D>();
                        foreach (var point in Helper.getElements(line, "Point"))
                        {
                            route.RoutePath.Line.Add(new Point2D(Helper.getElementDoubleValue(point, "Longitude"), Helper.getElementDoubleValue(point, "Latitude")));
                        }
                    }
                }
                catch (Exception e)
                {
                }
            }

            return route;
        }

        /// <summary>
        /// Queues a forward geocode for the worker; the callback receives the user state and a list
        /// of Location objects that is never null.
        /// </summary>
        public static void GeocodeAsync(string key, string culture, string query, object userState, GeocodeResultHandler callback)
        {
            // Starts the worker if needed so the item below gets processed.
            CheckWorker();
            var item = new GeocodeQueueItem()
            {
                Key = key,
                Culture = culture,
                Query = query,
                UserState = userState,
                Callback = callback
            };
            // Returns at once; with a null callback the result is computed and discarded.
            _Queue.Enqueue(item);
        }

        // Sync geocode query
        public static List<Location> Geocode(string key, string culture, string query)
        {
            // Created up front and returned on every path, so callers get an empty list, never
            // null, for an unsupported backend, a failed request or a query without matches;
            // locations parsed before an exception stay in the list.
            var res = new List<Location>();
            // Three services are handled here: Bing, MapQuest and Geofabrik. Azure and Google
            // selections return the empty list.
            if (Backend == RestServiceBackend.rsbBing)
            {
                // https://msdn.microsoft.com/en-us/library/ff701714.aspx
                string url = RestServers.Bing + "/REST/v1/Locations?q=" + query + "&o=xml&c=" + culture + "&maxRes=20&key=" + key;
                // Everything from sending the request to parsing the last location is inside this
                // try; maxRes=20 in the URL above caps the Bing reply at twenty locations.
                try
                {
                    var httpReq = (HttpWebRequest)HttpWebRequest.Create(url);
                    httpReq.Method = "GET";
                    httpReq.Timeout = 5000;
                    httpReq.ContentType = "text/plain; charset=utf-8";

                    var httpRes = (HttpWebResponse)httpReq.GetResponse();
                    var xmlDoc = new XmlDocument();
                    xmlDoc.Load(httpRes.GetResponseStream());

                    // Bing signals success with StatusCode 200 in the body; any other value leaves
                    // the list empty.
                    if (Helper.getElementIntValue(xmlDoc.DocumentElement, "StatusCode") == 200)
                    {
                        // Every Location element under Resources becomes one entry, in reply
                        // order.
                        var locations = Helper.getElements(Helper.getElement(Helper.getElement(Helper.getElement(xmlDoc.DocumentElement, "ResourceSets"), "ResourceSet"), "Resources"), "Location");
                        foreach (var location in locations)
                        {
                            var loc = new Location();

                            loc.Name = Helper.getElementValue(location, "Name");

                            var el = Helper.getElement(location, "Point");
                            // Longitude becomes X and latitude Y, matching how Point2D is filled
                            // throughout this class.
                            loc.Point = new Point2D(Helper.getElementDoubleValue(el, "Longitude"), Helper.getElementDoubleValue(el, "Latitude"));

                            // el is reused for the bounding box and then the address, so each
                            // getElement call replaces the previous node.
                            el = Helper.getElement(location, "BoundingBox");
                            loc.BoundingBox = new BoundingBox();
                            loc.BoundingBox.SouthLatitude = Helper.getElementDoubleValue(el, "SouthLatitude");
                            loc.BoundingBox.WestLongitude = Helper.getElementDoubleValue(el, "WestLongitude");
                            loc.BoundingBox.NorthLatitude = Helper.getElementDoubleValue(el, "NorthLatitude");
                            loc.BoundingBox.EastLongitude = Helper.getElementDoubleValue(el, "EastLongitude");

                            loc.EntityType = Helper.getElementValue(location, "EntityType");

                            // Address fields are copied one for one from the Bing Address element
                            // under the same names.
                            el = Helper.getElement(location, "Address");
                            loc.AddressLine = Helper.getElementValue(el, "AddressLine");
                            loc.AdminDistrict = Helper.getElementValue(el, "AdminDistrict");
                            loc.AdminDistrict2 = Helper.getElementValue(el, "AdminDistrict2");
                            loc.CountryRegion = Helper.getElementValue(el, "CountryRegion");
                            loc.FormattedAddress = Helper.getElementValue(el, "FormattedAddress");
                            loc.Locality = Helper.getElementValue(el, "Locality");
                            loc.PostalCode = Helper.getElementValue(el, "PostalCode");

                            // Confidence is kept as the service's string and not parsed.
                            loc.Confidence = Helper.getElementValue(location, "Confidence");

                            res.Add(loc);
                        }
                    }
                }
                catch (Exception e)
                { }
            }
            else if (Backend == RestServiceBackend.rsbMapQuest)
            {
                // https://developer.mapquest.com/documentation/geocoding-api/address/get/
                string url = RestServers.MapQuest + "/geocoding/v1/address?key=" + key + "&location=" + query + "&outFormat=xml";

                // The URL above asks MapQuest for XML through outFormat=xml and carries the query
                // unchanged in location=.
                try
                {
                    var httpReq = (HttpWebRequest)HttpWebRequest.Create(url);
                    httpReq.Method = "GET";
                    httpReq.Timeout = 5000;
                    httpReq.ContentType = "text/plain; charset=utf-8";

                    var httpRes = (HttpWebResponse)httpReq.GetResponse();
                    var xmlDoc = new XmlDocument();
                    xmlDoc.Load(httpRes.GetResponseStream());

                    // MapQuest reports status in info/statusCode, where 0 means success; a reply
                    // without an info element is treated as a failure and adds nothing.
                    var info = Helper.getElement(xmlDoc.DocumentElement, "info");
                    if (info != null && Helper.getElementIntValue(info, "statusCode") == 0)
                    {
                        // The reply nests result elements, each with its own locations list; every
                        // location of every result is added, so one result can produce several
                        // entries.
                        var results = Helper.getElements(Helper.getElement(xmlDoc.DocumentElement, "results"), "result");
                        foreach (var result in results)
                        {
                            var resultLocations = Helper.getElements(Helper.getElement(result, "locations"), "location");
                            foreach (var location in resultLocations)
                            {
                                var loc = new Location();
                                var el = Helper.getElement(location, "latLng");
                                // latLng holds lat and lng; as elsewhere, lng becomes X.
                                loc.Point = new Point2D(Helper.getElementDoubleValue(el, "lng"), Helper.getElementDoubleValue(el, "lat"));

                                loc.AddressLine = Helper.getElementValue(location, "street");
                                // The numbered adminArea fields map as follows: 5 to Locality, 3
                                // to AdminDistrict, 1 to CountryRegion; levels 2 and 4 are not
                                // read.
                                loc.Locality = Helper.getElementValue(location, "adminArea5");
                                loc.AdminDistrict = Helper.getElementValue(location, "adminArea3");
                                loc.PostalCode = Helper.getElementValue(location, "postalCode");
                                loc.CountryRegion =  Helper.getElementValue(location, "adminArea1");

                                // Builds a display name, adding a separator only after a part that
                                // differs from the empty string: street 'Main St', postal code
                                // '12345', locality 'Springfield' and country 'US' give 'Main St,
                                // 12345 Springfield, ' followed by the district part and 'US'. The
                                // district and a trailing space are inserted only while Name still
                                // equals the empty string when this expression runs.
                                loc.Name = loc.AddressLine + (loc.AddressLine != "" ? ", " : "") + loc.PostalCode + (loc.PostalCode != "" ? " " : "") + loc.Locality + (loc.Locality != "" ? ", " : "") + (loc.Name == "" ? loc.AdminDistrict + " " : "") + loc.CountryRegion;

                                res.Add(loc);
                            }
                        }
                    }
                }

                catch (Exception e)
                { }
            }
            else if (Backend == RestServiceBackend.rsbGeofabrik)
            {
                // The key is a path segment, not a query parameter, and addressdetails=1 requests
                // the address parts read below.
                string url = RestServers.Geofabrik + "/" + key + "/search?q=" + query + "&format=xml&addressdetails=1";

                // accept-language is added only for a non-empty culture; null or empty sends no
                // language preference.
                if (!string.IsNullOrEmpty(culture))
                {
                    url += "&accept-language=" + culture;
                }

                try
                {
                    var httpReq = (HttpWebRequest)HttpWebRequest.Create(url);
                    httpReq.Method = "GET";
                    httpReq.Timeout = 5000;
                    httpReq.ContentType = "text/plain; charset=utf-8";

                    var httpRes = (HttpWebResponse)httpReq.GetResponse();
                    var xmlDoc = new XmlDocument();
                    xmlDoc.Load(httpRes.GetResponseStream());

                    // Each place element found under the root becomes one Location. There is no
                    // status test, so a reply without place elements simply yields no entries.
                    foreach (var location in Helper.getElements(xmlDoc.DocumentElement, "place"))
                    {
                        var loc = new Location();

                        // Coordinates come from the lon and lat attributes; a missing attribute
                        // gives NaN rather than 0, so callers can test double.IsNaN to spot it.
                        loc.Point = new Point2D(Helper.getAttributeDoubleValue(location, "lon", double.NaN), Helper.getAttributeDoubleValue(location, "lat", double.NaN));

                        // display_name becomes the label, null when the attribute is absent.
                        loc.Name = Helper.getAttributeValue(location, "display_name", null);

                        var road = Helper.getElementValue(location, "road", null);
                        var house_number = Helper.getElementValue(location, "house_number", null);
                        // AddressLine is set only when a road exists: road 'High Street' with
                        // house_number '5' gives 'High Street 5', and without a number just 'High
                        // Street'. With no road the property keeps its default.
                        if (road != null)
                        {
                            loc.AddressLine = road + (house_number != null ? " " + house_number : "");
                        }

                        // Locality takes the first non-empty of village, town and city, then
                        // municipality, then the empty string: a place with no village, town
                        // 'Ashford' and city 'Leeds' gets 'Ashford'.
                        var s = Helper.getElementValue(location, "village", null);
                        if (!string.IsNullOrEmpty(s))
                        {
                            loc.Locality = s;
                        }
                        else
                        {
                            s = Helper.getElementValue(location, "town", null);
                            if (!string.IsNullOrEmpty(s))
                            {
                                loc.Locality = s;
                            }
                            else
                            {
                                s = Helper.getElementValue(location, "city", null);
                                if (!string.IsNullOrEmpty(s))
                                {
                                    loc.Locality = s;
                                }
                                else
                                {
                                    loc.Locality = Helper.getElementValue(location, "municipality", "");
                                }
                            }
                        }
                        // The individual settlement levels are also stored separately, null when
                        // absent, so callers can see which one supplied Locality.
                        loc.Suburb = Helper.getElementValue(location, "suburb", null);
                        loc.Village = Helper.getElementValue(location, "village", null);
                        loc.Town = Helper.getElementValue(location, "town", null);
                        loc.City = Helper.getElementValue(location, "city", null);
                        loc.Municipality = Helper.getElementValue(location, "municipality", null);
                        // country, postcode, county and state map to CountryRegion, PostalCode,
                        // AdminDistrict2 and AdminDistrict.
                        loc.CountryRegion = Helper.getElementValue(location, "country", false);
                        loc.PostalCode = Helper.getElementValue(location, "postcode", false);

                        loc.AdminDistrict2 = Helper.getElementValue(location, "county", false);
                        loc.AdminDistrict = Helper.getElementValue(location, "state", false);

                        res.Add(loc);
                    }
                }

                catch (Exception e)
                { }
            }
            return res;
        }

        // Async geocode query
        public async static Task<List<Location>> GeocodeAsync2(string key, string culture, string query)
        {
            // Awaitable counterpart of Geocode with the same three backends, URLs and field
            // mapping, bypassing the worker queue; it also returns an empty list rather than null
            // on failure or for other backends.
            var resultList = new List<Location>();

            if (Backend == RestServiceBackend.rsbBing)
            {
                // https://msdn.microsoft.com/en-us/library/ff701714.aspx
                string url = RestServers.Bing + "/REST/v1/Locations?q=" + query + "&o=xml&c=" + culture + "&maxRes=20&key=" + key;
                try
                {
                    var httpReq = (HttpWebRequest)HttpWebRequest.Create(url);
                    httpReq.Method = "GET";
                    httpReq.Timeout = 5000;
                    httpReq.ContentType = "text/plain; charset=utf-8";

                    // Only the reply wait is awaited; the body is still loaded synchronously.
                    var httpRes = (HttpWebResponse)await httpReq.GetResponseAsync();
                    var xmlDoc = new XmlDocument();
                    xmlDoc.Load(httpRes.GetResponseStream());

                    // Same 200 test on the Bing body status as the blocking form.
                    if (Helper.getElementIntValue(xmlDoc.DocumentElement, "StatusCode") == 200)
                    {
                        // Each Location element under Resources adds one entry.
                        var locations = Helper.getElements(Helper.getElement(Helper.getElement(Helper.getElement(xmlDoc.DocumentElement, "ResourceSets"), "ResourceSet"), "Resources"), "Location");
                        foreach (var location in locations)
                        {
                            var loc = new Location();

                            loc.Name = Helper.getElementValue(location, "Name");

                            var el = Helper.getElement(location, "Point");
                            loc.Point = new Point2D(Helper.getElementDoubleValue(el, "Longitude"), Helper.getElementDoubleValue(el, "Latitude"));

                            el = Helper.getElement(location, "BoundingBox");
                            loc.BoundingBox = new BoundingBox();
                            loc.BoundingBox.SouthLatitude = Helper.getElementDoubleValue(el, "SouthLatitude");
                            loc.BoundingBox.WestLongitude = Helper.getElementDoubleValue(el, "WestLongitude");
                            loc.BoundingBox.NorthLatitude = Helper.getElementDoubleValue(el, "NorthLatitude");
                            loc.BoundingBox.EastLongitude = Helper.getElementDoubleValue(el, "EastLongitude");

                            loc.EntityType = Helper.getElementValue(location, "EntityType");

                            el = Helper.getElement(location, "Address");
                            loc.AddressLine = Helper.getElementValue(el, "AddressLine");
                            loc.AdminDistrict = Helper.getElementValue(el, "AdminDistrict");
                            loc.AdminDistrict2 = Helper.getElementValue(el, "AdminDistrict2");
                            loc.CountryRegion = Helper.getElementValue(el, "CountryRegion");
                            loc.FormattedAddress = Helper.getElementValue(el, "FormattedAddress");
                            loc.Locality = Helper.getElementValue(el, "Locality");
                            loc.PostalCode = Helper.getElementValue(el, "PostalCode");

                            loc.Confidence = Helper.getElementValue(location, "Confidence");

                            resultList.Add(loc);
                        }
                    }
                }
                catch (Exception e)
                {

                }
            }
            else if (Backend == RestServiceBackend.rsbMapQuest)
            {
                // https://developer.mapquest.com/documentation/geocoding-api/address/get/
                string url = RestServers.MapQuest + "/geocoding/v1/address?key=" + key + "&location=" + query + "&outFormat=xml";

                try
                {
                    var httpReq = (HttpWebRequest)HttpWebRequest.Create(url);
                    httpReq.Method = "GET";
                    httpReq.Timeout = 5000;
                    httpReq.ContentType = "text/plain; charset=utf-8";

                    var httpRes = (HttpWebResponse)await httpReq.GetResponseAsync();
                    var xmlDoc = new XmlDocument();
                    xmlDoc.Load(httpRes.GetResponseStream());

                    var info = Helper.getElement(xmlDoc.DocumentElement, "info");
                    // Same MapQuest success rule: an info element whose statusCode is 0.
                    if (info != null && Helper.getElementIntValue(info, "statusCode") == 0)
                    {
                        var results = Helper.getElements(Helper.getElement(xmlDoc.DocumentElement, "results"), "result");
                        foreach (var result in results)
                        {
                            var resultLocations = Helper.getElements(Helper.getElement(result, "locations"), "location");
                            foreach (var location in resultLocations)
                            {
                                var loc = new Location();
                                var el = Helper.getElement(location, "latLng");
                                loc.Point = new Point2D(Helper.getElementDoubleValue(el, "lng"), Helper.getElementDoubleValue(el, "lat"));

                                loc.AddressLine = Helper.getElementValue(location, "street");
                                loc.Locality = Helper.getElementValue(location, "adminArea5");
                                loc.AdminDistrict = Helper.getElementValue(location, "adminArea3");
                                loc.PostalCode = Helper.getElementValue(location, "postalCode");
                                loc.CountryRegion = Helper.getElementValue(location, "adminArea1");

                                // With street '' plus postal code '10115', locality 'Berlin' and
                                // country 'DE', the street part and its comma vanish, giving
                                // '10115 Berlin, ' followed by the district part and 'DE'.
                                loc.Name = loc.AddressLine + (loc.AddressLine != "" ? ", " : "") + loc.PostalCode + (loc.PostalCode != "" ? " " : "") + loc.Locality + (loc.Locality != "" ? ", " : "") + (loc.Name == "" ? loc.AdminDistrict + " " : "") + loc.CountryRegion;

                                resultList.Add(loc);
                            }
                        }
                    }
                }
                catch (Exception e)
                {

                }
            }
            else if (Backend == RestServiceBackend.rsbGeofabrik)
            {
                // Same search URL as the blocking form; with culture 'de' it ends in
                // &addressdetails=1&accept-language=de.
                string url = RestServers.Geofabrik + "/" + key + "/search?q=" + query + "&format=xml&addressdetails=1";

                if (!string.IsNullOrEmpty(culture))
                {
                    url += "&accept-language=" + culture;
                }

                try
                {
                    var httpReq = (HttpWebRequest)HttpWebRequest.Create(url);
                    httpReq.Method = "GET";
                    httpReq.Timeout = 5000;
                    httpReq.ContentType = "text/plain; charset=utf-8";

                    var httpRes = (HttpWebResponse)await httpReq.GetResponseAsync();
                    var xmlDoc = new XmlDocument();
                    xmlDoc.Load(httpRes.GetResponseStream());

                    // As in the blocking form, each place element becomes a Location without any
                    // status test.
                    foreach (var location in Helper.getElements(xmlDoc.DocumentElement, "place"))
                    {
                        var loc = new Location();

                        // NaN defaults again mark a missing coordinate.
                        loc.Point = new Point2D(Helper.getAttributeDoubleValue(location, "lon", double.NaN), Helper.getAttributeDoubleValue(location, "lat", double.NaN));

                        loc.Name = Helper.getAttributeValue(location, "display_name", null);

                        var road = Helper.getElementValue(location, "road", null);
                        var house_number = Helper.getElementValue(location, "house_number", null);
                        if (road != null)
                        {
                            loc.AddressLine = road + (house_number != null ? " " + house_number : "");
                        }

                        // Same locality fallback: with village empty, town missing and city
                        // 'Leeds', Locality becomes 'Leeds'; when none of the four are present it
                        // is the empty string, not null.
                        var s = Helper.getElementValue(location, "village", null);
                        if (!string.IsNullOrEmpty(s))
                        {
                            loc.Locality = s;
                        }
                        else
                        {
                            s = Helper.getElementValue(location, "town", null);
                            if (!string.IsNullOrEmpty(s))
                            {
                                loc.Locality = s;
                            }
                            else
                            {
                                s = Helper.getElementValue(location, "city", null);
                                if (!string.IsNullOrEmpty(s))
                                {
                                    loc.Locality = s;
                                }
                                else
                                {
                                    loc.Locality = Helper.getElementValue(location, "municipality", "");
                                }
                            }
                        }
                        loc.Suburb = Helper.getElementValue(location, "suburb", null);
                        loc.Village = Helper.getElementValue(location, "village", null);
                        loc.Town = Helper.getElementValue(location, "town", null);
                        loc.City = Helper.getElementValue(location, "city", null);
                        loc.Municipality = Helper.getElementValue(location, "municipality", null);
                        loc.CountryRegion = Helper.getElementValue(location, "country", false);
                        loc.PostalCode = Helper.getElementValue(location, "postcode", false);

                        loc.AdminDistrict2 = Helper.getElementValue(location, "county", false);
                        loc.AdminDistrict = Helper.getElementValue(location, "state", false);

                        resultList.Add(loc);
                    }
                }

                catch (Exception e)
                { }
            }
            return resultList;
        }

        /// <summary>
        /// Queues a reverse geocode; the callback receives the user state and one Location, or null
        /// when the request fails or the active backend is not handled.
        /// </summary>
        public static void ReverseGeocodeAsync(string key, string culture, Point2D p, object state, ReverseGeocodeResultHandler cb)
        {
            // Starts the worker if needed; after Shutdown the item is queued but never processed.
            CheckWorker();
            var item = new ReverseGeocodeQueueItem()
            {
                Key = key,
                Culture = culture,
                Point = p,
                UserState = state,
                Callback = cb
            };
            _Queue.Enqueue(item);
        }

        // Sync reverse geocode, p is a geographical point
        public static Location ReverseGeocode(string key, string culture, Point2D p)
        {
            // One culture-independent format shared by all three URL builders below, which write
            // coordinates latitude first with seven decimals.
            NumberFormatInfo nfi = new NumberFormatInfo();
            nfi.NumberDecimalSeparator = ".";

            // Only Bing, MapQuest and Geofabrik are handled; any other backend falls through to
            // the final null.
            if (Backend == RestServiceBackend.rsbBing)
            {
                // http://msdn.microsoft.com/en-us/library/ff701714.aspx
                string url = RestServers.Bing + "/REST/v1/Locations/" + p.Y.ToString("F7", nfi) + "," + p.X.ToString("F7", nfi) + "?c=" + culture + "&o=xml&key=" + key;

                // A Bing reply becomes a Location only when it reports 200 and holds at least one
                // Location; every other outcome, including an exception, falls through to the
                // final null.
                try
                {
                    var httpReq = (HttpWebRequest)HttpWebRequest.Create(url);
                    httpReq.Method = "GET";
                    httpReq.Timeout = 5000;
                    httpReq.ContentType = "text/plain; charset=utf-8";

                    var httpRes = (HttpWebResponse)httpReq.GetResponse();
                    var xmlDoc = new XmlDocument();
                    xmlDoc.Load(httpRes.GetResponseStream());

                    if (Helper.getElementIntValue(xmlDoc.DocumentElement, "StatusCode") == 200)
                    {
                        var locations = Helper.getElements(Helper.getElement(Helper.getElement(Helper.getElement(xmlDoc.DocumentElement, "ResourceSets"), "ResourceSet"), "Resources"), "Location");
                        // Guards the index below; an empty Locations list means no address was
                        // found.
                        if (locations.Count > 0)
                        {
                            var loc = new Location();

                            // Only the first Location is used even when the service returns
                            // several.
                            var location = locations[0];
                            loc.Name = Helper.getElementValue(location, "Name");

                            var el = Helper.getElement(location, "Point");
                            loc.Point = new Point2D(Helper.getElementDoubleValue(el, "Longitude"), Helper.getElementDoubleValue(el, "Latitude"));

                            el = Helper.getElement(location, "BoundingBox");
                            loc.BoundingBox = new BoundingBox();
                            loc.BoundingBox.SouthLatitude = Helper.getElementDoubleValue(el, "SouthLatitude");
                            loc.BoundingBox.WestLongitude = Helper.getElementDoubleValue(el, "WestLongitude");
                            loc.BoundingBox.NorthLatitude = Helper.getElementDoubleValue(el, "NorthLatitude");
                            loc.BoundingBox.EastLongitude = Helper.getElementDoubleValue(el, "EastLongitude");

                            loc.EntityType = Helper.getElementValue(location, "EntityType");

                            el = Helper.getElement(location, "Address");
                            loc.AddressLine = Helper.getElementValue(el, "AddressLine");
                            loc.AdminDistrict = Helper.getElementValue(el, "AdminDistrict");
                            loc.AdminDistrict2 = Helper.getElementValue(el, "AdminDistrict2");
                            loc.CountryRegion = Helper.getElementValue(el, "CountryRegion");
                            loc.FormattedAddress = Helper.getElementValue(el, "FormattedAddress");
                            loc.Locality = Helper.getElementValue(el, "Locality");
                            loc.PostalCode = Helper.getElementValue(el, "PostalCode");

                            loc.Confidence = Helper.getElementValue(location, "Confidence");

                            // Returns from inside the try, so the null at the end is reached only
                            // on failure.
                            return loc;
                        }
                    }
                }
                catch (Exception e)
                {

                }
            }
            else if (Backend == RestServiceBackend.rsbMapQuest)
            {
                // https://developer.mapquest.com/documentation/geocoding-api/reverse/get/
                string url = RestServers.MapQuest + "/geocoding/v1/reverse?key=" + key + "&location=" + p.Y.ToString("F7", nfi) + "," + p.X.ToString("F7", nfi) + "&outFormat=xml";

                // The point is sent as a single location=lat,lon value, e.g.
                // location=47.3769000,8.5417000 for X=8.5417, Y=47.3769.
                try
                {
                    var httpReq = (HttpWebRequest)HttpWebRequest.Create(url);
                    httpReq.Method = "GET";
                    httpReq.Timeout = 5000;
                    httpReq.ContentType = "text/plain; charset=utf-8";

                    var httpRes = (HttpWebResponse)httpReq.GetResponse();
                    var xmlDoc = new XmlDocument();
                    xmlDoc.Load(httpRes.GetResponseStream());

                    var info = Helper.getElement(xmlDoc.DocumentElement, "info");
                    // A missing info element or a statusCode other than 0 skips parsing and leads
                    // to the final null.
                    if (info != null && Helper.getElementIntValue(info, "statusCode") == 0)
                    {
                        var results = Helper.getElements(Helper.getElement(xmlDoc.DocumentElement, "results"), "result");
                        // The nested loops return at the first location found, so at most one is
                        // read; replies with no locations leave both loops and reach the final
                        // null.
                        foreach (var result in results)
                        {
                            var locations = Helper.getElements(Helper.getElement(result, "locations"), "location");
                            foreach (var location in locations)
                            {
                                var loc = new Location();
                                var el = Helper.getElement(location, "latLng");
                                loc.Point = new Point2D(Helper.getElementDoubleValue(el, "lng"), Helper.getElementDoubleValue(el, "lat"));

                                loc.AddressLine = Helper.getElementValue(location, "street");
                                loc.Locality = Helper.getElementValue(location, "adminArea5");
                                loc.AdminDistrict = Helper.getElementValue(location, "adminArea3");
                                loc.PostalCode = Helper.getElementValue(location, "postalCode");
                                loc.CountryRegion = Helper.getElementValue(location, "adminArea1");

                                // Same display-name composition as in Geocode, so forward and
                                // reverse results are labelled alike.
                                loc.Name = loc.AddressLine + (loc.AddressLine != "" ? ", " : "") + loc.PostalCode + (loc.PostalCode != "" ? " " : "") + loc.Locality + (loc.Locality != "" ? ", " : "") + (loc.Name == "" ? loc.AdminDistrict + " " : "") + loc.CountryRegion;

                                return loc;
                            }
                        }
                    }
                }

                catch (Exception e)
                { }
            }
            else if (Backend == RestServiceBackend.rsbGeofabrik)
            {
                // Reverse lookup passes lat and lon as separate parameters, again with the key as
                // a path segment.
                string url = RestServers.Geofabrik + "/" + key + "/reverse?lat=" + p.Y.ToString("F7", nfi) + "&lon=" + p.X.ToString("F7", nfi) + "&format=xml&addressdetails=1";

                if (!string.IsNullOrEmpty(culture))
                {
                    url += "&accept-language=" + culture;
                }

                try
                {
                    var httpReq = (HttpWebRequest)HttpWebRequest.Create(url);
                    httpReq.Method = "GET";
                    httpReq.Timeout = 5000;
                    httpReq.ContentType = "text/plain; charset=utf-8";

                    var httpRes = (HttpWebResponse)httpReq.GetResponse();
                    var xmlDoc = new XmlDocument();
                    xmlDoc.Load(httpRes.GetResponseStream());

                    // Created before any element test, so this branch returns a Location even when
                    // the reply has neither result nor addressparts; such a Location carries only
                    // default values, and null comes only from an exception.
                    var loc = new Location();

                    // The result element carries the coordinates as attributes.
                    var el = Helper.getElement(xmlDoc.DocumentElement, "result");
                    if (el != null)
                    {
                        loc.Point = new Point2D(Helper.getAttributeDoubleValue(el, "lon", double.NaN), Helper.getAttributeDoubleValue(el, "lat", double.NaN));
                        // Name is the text of the result element, looked up again from the
                        // document root.
                        loc.Name = Helper.getElementValue(xmlDoc.DocumentElement, "result");
                    }

                    // Address parts sit in a separate addressparts element; when it is missing the
                    // address fields stay at their defaults.
                    el = Helper.getElement(xmlDoc.DocumentElement, "addressparts");
                    if (el != null)
                    {
                        var road = Helper.getElementValue(el, "road", null);
                        var house_number = Helper.getElementValue(el, "house_number", null);                        
                        if (road != null)
                        {
                            loc.AddressLine = road + (house_number != null ? " " + house_number : "");
                        }

                        // Locality fallback order is village, town, city and then municipality, as
                        // in the forward search.
                        var s = Helper.getElementValue(el, "village", null);
                        if (!string.IsNullOrEmpty(s))
                        {
                            loc.Locality = s;
                        }
                        else
                        {
                            s = Helper.getElementValue(el, "town", null);
                            if (!string.IsNullOrEmpty(s))
                            {
                                loc.Locality = s;
                            }
                            else
                            {
                                s = Helper.getElementValue(el, "city", null);
                                if (!string.IsNullOrEmpty(s))
                                {
                                    loc.Locality = s;
                                }
                                else
                                {
                                    loc.Locality = Helper.getElementValue(el, "municipality", "");
                                }
                            }
                        }                                                
                        loc.Suburb = Helper.getElementValue(el, "suburb", null);
                        loc.Village = Helper.getElementValue(el, "village", null);
                        loc.Town = Helper.getElementValue(el, "town", null);
                        loc.City = Helper.getElementValue(el, "city", null);
                        loc.Municipality = Helper.getElementValue(el, "municipality", null);
                        loc.CountryRegion = Helper.getElementValue(el, "country", false);
                        loc.PostalCode = Helper.getElementValue(el, "postcode", false);

                        loc.AdminDistrict2 = Helper.getElementValue(el, "county", false);
                        loc.AdminDistrict = Helper.getElementValue(el, "state", false);
                    }

                    // Returned whether or not either element was found.
                    return loc;
                }

                catch (Exception e)
                { }
            }
            // Reached for unsupported backends, for failed status tests and after any caught
            // exception.
            return null;
        }

        // Async reverse geocode, p is a geographical point
        public async static Task<Location> ReverseGeocodeAsync2(string key, string culture, Point2D p)
        {
            // Awaitable counterpart of ReverseGeocode outside the worker queue, with the same
            // URLs, the same first-result rule and the same null results.
            NumberFormatInfo nfi = new NumberFormatInfo();
            nfi.NumberDecimalSeparator = ".";

            if (Backend == RestServiceBackend.rsbBing)
            {
                // http://msdn.microsoft.com/en-us/library/ff701714.aspx
                string url = RestServers.Bing + "/REST/v1/Locations/" + p.Y.ToString("F7", nfi) + "," + p.X.ToString("F7", nfi) + "?c=" + culture + "&o=xml&key=" + key;

                try
                {
                    var httpReq = (HttpWebRequest)HttpWebRequest.Create(url);
                    httpReq.Method = "GET";
                    httpReq.Timeout = 5000;
                    httpReq.ContentType = "text/plain; charset=utf-8";

                    // The reply is awaited; the XML body is then read synchronously.
                    var httpRes = (HttpWebResponse)await httpReq.GetResponseAsync();
                    var xmlDoc = new XmlDocument();
                    xmlDoc.Load(httpRes.GetResponseStream());

                    if (Helper.getElementIntValue(xmlDoc.DocumentElement, "StatusCode") == 200)
                    {
                        var locations = Helper.getElements(Helper.getElement(Helper.getElement(Helper.getElement(xmlDoc.DocumentElement, "ResourceSets"), "ResourceSet"), "Resources"), "Location");
                        // A 200 reply with no Location elements also ends in null.
                        if (locations.Count > 0)
                        {
                            var loc = new Location();

                            var location = locations[0];
                            loc.Name = Helper.getElementValue(location, "Name");

                            var el = Helper.getElement(location, "Point");
                            loc.Point = new Point2D(Helper.getElementDoubleValue(el,"Longitude"), Helper.getElementDoubleValue(el, "Latitude"));

                            el = Helper.getElement(location, "BoundingBox");
                            loc.BoundingBox = new BoundingBox();
                            loc.BoundingBox.SouthLatitude = Helper.getElementDoubleValue(el, "SouthLatitude");
                            loc.BoundingBox.WestLongitude = Helper.getElementDoubleValue(el, "WestLongitude");
                            loc.BoundingBox.NorthLatitude = Helper.getElementDoubleValue(el, "NorthLatitude");
                            loc.BoundingBox.EastLongitude = Helper.getElementDoubleValue(el, "EastLongitude");

                            loc.EntityType = Helper.getElementValue(location, "EntityType");

                            el = Helper.getElement(location, "Address");
                            loc.AddressLine = Helper.getElementValue(el, "AddressLine");
                            loc.AdminDistrict = Helper.getElementValue(el, "AdminDistrict");
                            loc.AdminDistrict2 = Helper.getElementValue(el, "AdminDistrict2");
                            loc.CountryRegion = Helper.getElementValue(el, "CountryRegion");
                            loc.FormattedAddress = Helper.getElementValue(el, "FormattedAddress");
                            loc.Locality = Helper.getElementValue(el, "Locality");
                            loc.PostalCode = Helper.getElementValue(el, "PostalCode");

                            loc.Confidence = Helper.getElementValue(location, "Confidence");

                            return loc;
                        }
                    }
                }
                catch (Exception e)
                {

                }
            }
            else if (Backend == RestServiceBackend.rsbMapQuest)
            {
                // https://developer.mapquest.com/documentation/geocoding-api/reverse/get/
                string url = RestServers.MapQuest + "/geocoding/v1/reverse?key=" + key + "&location=" + p.Y.ToString("F7", nfi) + "," + p.X.ToString("F7", nfi) + "&outFormat=xml";

                try
                {
                    var httpReq = (HttpWebRequest)HttpWebRequest.Create(url);
                    httpReq.Method = "GET";
                    httpReq.Timeout = 5000;
                    httpReq.ContentType = "text/plain; charset=utf-8";

                    // Awaiting here frees the calling thread while MapQuest answers.
                    var httpRes = (HttpWebResponse)await httpReq.GetResponseAsync();
                    var xmlDoc = new XmlDocument();
                    xmlDoc.Load(httpRes.GetResponseStream());

                    var info = Helper.getElement(xmlDoc.DocumentElement, "info");
                    // statusCode 0 inside info marks MapQuest success; a reply with no info
                    // element at all is also a failure.
                    if (info != null && Helper.getElementIntValue(info, "statusCode") == 0)
                    {
                        var results = Helper.getElements(Helper.getElement(xmlDoc.DocumentElement, "results"), "result");
                        foreach (var result in results)
                        {
                            var locations = Helper.getElements(Helper.getElement(result, "locations"), "location");
                            foreach (var location in locations)
                            {
                                var loc = new Location();
                                var el = Helper.getElement(location, "latLng");
                                loc.Point = new Point2D(Helper.getElementDoubleValue(el, "lng"), Helper.getElementDoubleValue(el, "lat"));

                                loc.AddressLine = Helper.getElementValue(location, "street");
                                loc.Locality = Helper.getElementValue(location, "adminArea5");
                                loc.AdminDistrict = Helper.getElementValue(location, "adminArea3");
                                loc.PostalCode = Helper.getElementValue(location, "postalCode");
                                loc.CountryRegion = Helper.getElementValue(location, "adminArea1");

                                loc.Name = loc.AddressLine + (loc.AddressLine != "" ? ", " : "") + loc.PostalCode + (loc.PostalCode != "" ? " " : "") + loc.Locality + (loc.Locality != "" ? ", " : "") + (loc.Name == "" ? loc.AdminDistrict + " " : "") + loc.CountryRegion;

                                // The first location wins, as in the blocking version.
                                return loc;
                            }
                        }
                    }
                }

                catch (Exception e)
                { }
            }
            else if (Backend == RestServiceBackend.rsbGeofabrik)
            {
                // With X=-0.1276, Y=51.5072 the query part reads lat=51.5072000&lon=-0.1276000;
                // the minus sign is kept and the separator stays '.'.
                string url = RestServers.Geofabrik + "/" + key + "/reverse?lat=" + p.Y.ToString("F7", nfi) + "&lon=" + p.X.ToString("F7", nfi) + "&format=xml&addressdetails=1";

                if (!string.IsNullOrEmpty(culture))
                {
                    url += "&accept-language=" + culture;
                }

                try
                {
                    var httpReq = (HttpWebRequest)HttpWebRequest.Create(url);
                    httpReq.Method = "GET";
                    httpReq.Timeout = 5000;
                    httpReq.ContentType = "text/plain; charset=utf-8";

                    var httpRes = (HttpWebResponse)await httpReq.GetResponseAsync();
                    var xmlDoc = new XmlDocument();
                    xmlDoc.Load(httpRes.GetResponseStream());

                    // As in the blocking form, the Location exists before any element test, so a
                    // reply lacking result and addressparts still returns a non-null Location.
                    var loc = new Location();

                    var el = Helper.getElement(xmlDoc.DocumentElement, "result");
                    if (el != null)
                    {
                        loc.Point = new Point2D(Helper.getAttributeDoubleValue(el, "lon", double.NaN), Helper.getAttributeDoubleValue(el, "lat", double.NaN));
                        loc.Name = Helper.getElementValue(xmlDoc.DocumentElement, "result");
                    }

                    el = Helper.getElement(xmlDoc.DocumentElement, "addressparts");
                    if (el != null)
                    {
                        var road = Helper.getElementValue(el, "road", null);                        
                        var house_number = Helper.getElementValue(el, "house_number", null);
                        if (road != null)
                        {
                            loc.AddressLine = road + (house_number != null ? " " + house_number : "");
                        }

                        var s = Helper.getElementValue(el, "village", null);
                        if (!string.IsNullOrEmpty(s))
                        {
                            loc.Locality = s;
                        }
                        else
                        {
                            s = Helper.getElementValue(el, "town", null);
                            if (!string.IsNullOrEmpty(s))
                            {
                                loc.Locality = s;
                            }
                            else
                            {
                                s = Helper.getElementValue(el, "city", null);
                                if (!string.IsNullOrEmpty(s))
                                {
                                    loc.Locality = s;
                                }
                                else
                                {
                                    // municipality is read with an empty-string default, so
                                    // Locality ends up '' rather than null when no settlement
                                    // level is present.
                                    loc.Locality = Helper.getElementValue(el, "municipality", "");
                                }
                            }
                        }
                        loc.Suburb = Helper.getElementValue(el, "suburb", null);
                        loc.Village = Helper.getElementValue(el, "village", null);
                        loc.Town = Helper.getElementValue(el, "town", null);
                        loc.City = Helper.getElementValue(el, "city", null);
                        loc.Municipality = Helper.getElementValue(el, "municipality", null);
                        loc.CountryRegion = Helper.getElementValue(el, "country", false);
                        loc.PostalCode = Helper.getElementValue(el, "postcode", false);

                        loc.AdminDistrict2 = Helper.getElementValue(el, "county", false);
                        loc.AdminDistrict = Helper.getElementValue(el, "state", false);
                    }

                    return loc;
                }

                catch (Exception e)
                { }
            }
            // Null only for unsupported backends, failed tests or caught exceptions.
            return null;
        }

        // Sync ImageryMetadata request
        public static ImageryMetadata GetImageryMetadata(string key, string culture, string style, bool imageryProviders)
        {
            // Always calls the Bing server regardless of Backend. The ternary keeps the query
            // string well-formed: with style 'Road' and imageryProviders true the path ends
            // Road?include=ImageryProviders&output=xml&c=..., with false it ends
            // Road?output=xml&c=.... This endpoint uses the parameter name output where routing
            // and geocoding use o.
            string url = RestServers.Bing + "/REST/v1/Imagery/Metadata/" + style + (imageryProviders ? "?include=ImageryProviders&" : "?") + "output=xml&c=" + culture + "&key=" + key;
            try
            {
                var httpReq = (HttpWebRequest)HttpWebRequest.Create(url);
                // No Timeout is set here, so the HttpWebRequest default timeout applies.
                httpReq.Method = "GET";
                httpReq.ContentType = "text/plain; charset=utf-8";

                var httpRes = (HttpWebResponse)httpReq.GetResponse();
                var xmlDoc = new XmlDocument();
                xmlDoc.Load(httpRes.GetResponseStream());

                // Only a 200 body status produces metadata; anything else falls through to null.
                if (Helper.getElementIntValue(xmlDoc.DocumentElement, "StatusCode") == 200)
                {
                    ImageryMetadata metadata = new ImageryMetadata();
                    // BrandLogoUri sits directly under the root, outside the resource sets.
                    metadata.BrandLogoUri = Helper.getElementValue(xmlDoc.DocumentElement, "BrandLogoUri");

                    // All following reads are relative to the ImageryMetadata element reached
                    // through ResourceSets, ResourceSet and Resources.
                    var resources = Helper.getElement(Helper.getElement(Helper.getElement(Helper.getElement(xmlDoc.DocumentElement, "ResourceSets"), "ResourceSet"), "Resources"), "ImageryMetadata");
                    metadata.ImageUrl = Helper.getElementValue(resources, "ImageUrl");

                    var el = Helper.getElement(resources, "ImageUrlSubdomains");
                    List<string> list = new List<string>();
                    // Each child node's text becomes one subdomain entry, in document order. If
                    // ImageUrlSubdomains is missing, el is null and the resulting exception ends
                    // in the null return.
                    foreach (XmlNode li in el.ChildNodes)
                    {
                        list.Add(li.InnerText);
                    }
                    metadata.ImageUrlSubdomains = list.ToArray();

                    metadata.ImageWidth = Helper.getElementIntValue(resources, "ImageWidth");
                    metadata.ImageHeight = Helper.getElementIntValue(resources, "ImageHeight");
                    metadata.ZoomMin = Helper.getElementIntValue(resources, "ZoomMin");
                    metadata.ZoomMax = Helper.getElementIntValue(resources, "ZoomMax");


                    // Providers are parsed only when they were requested; otherwise
                    // ImageryProviders keeps its default.
                    if (imageryProviders)
                    {
                        var imageryProviderListEl = Helper.getElements(resources, "ImageryProvider");
                        List<ImageryProvider> providers = new List<ImageryProvider>();
                        foreach (var ipEl in imageryProviderListEl)
                        {
                            var item = new ImageryProvider();

                            item.Attribution = Helper.getElementValue(ipEl, "Attribution");

                            // A provider can list several coverage areas, each with its own zoom
                            // range and bounding box.
                            var coverageAreaList = Helper.getElements(ipEl, "CoverageArea");
                            List<CoverageArea> coverageAreas = new List<CoverageArea>();

                            foreach (var caEl in coverageAreaList)
                            {
                                var caItem = new CoverageArea();

                                caItem.ZoomMin = Helper.getElementIntValue(caEl, "ZoomMin");
                                caItem.ZoomMax = Helper.getElementIntValue(caEl, "ZoomMax");

                                // el is reused for each coverage area's bounding box, since the
                                // subdomain node is no longer needed.
                                el = Helper.getElement(caEl, "BoundingBox");
                                caItem.BoundingBox = new BoundingBox();
                                caItem.BoundingBox.SouthLatitude = Helper.getElementDoubleValue(el, "SouthLatitude");
                                caItem.BoundingBox.WestLongitude = Helper.getElementDoubleValue(el, "WestLongitude");
                                caItem.BoundingBox.NorthLatitude = Helper.getElementDoubleValue(el, "NorthLatitude");
                                caItem.BoundingBox.EastLongitude = Helper.getElementDoubleValue(el, "EastLongitude");

                                coverageAreas.Add(caItem);
                            }

                            item.CoverageAreas = coverageAreas.ToArray();

                            providers.Add(item);
                        }

                        metadata.ImageryProviders = providers.ToArray();
                    }                    
                    // Returned from inside the try; if parsing throws partway, the partly filled
                    // object is dropped and null is returned instead.
                    return metadata;
                }
            }
            catch (Exception e)
            {
            }
            return null;
        }

        // Async ImageryMetadata request
        public async static Task<ImageryMetadata> GetImageryMetadataAsync(string key, string culture, string style, bool imageryProviders)
        {
            // Awaitable counterpart of GetImageryMetadata with the same URL, parsing and null on
            // failure; despite its name it takes no callback and does not use the worker queue.
            string url = RestServers.Bing + "/REST/v1/Imagery/Metadata/" + style + (imageryProviders ? "?include=ImageryProviders&" : "?") + "output=xml&c=" + culture + "&key=" + key;
            try
            {
                var httpReq = (HttpWebRequest)HttpWebRequest.Create(url);
                httpReq.Method = "GET";
                httpReq.ContentType = "text/plain; charset=utf-8";

                // The reply is awaited but loaded synchronously, as in the other awaitable
                // methods.
                var httpRes = (HttpWebResponse)await httpReq.GetResponseAsync();
                var xmlDoc = new XmlDocument();
                xmlDoc.Load(httpRes.GetResponseStream());

                // A body status other than 200 gives null.
                if (Helper.getElementIntValue(xmlDoc.DocumentElement, "StatusCode") == 200)
                {
                    ImageryMetadata metadata = new ImageryMetadata();
                    metadata.BrandLogoUri = Helper.getElementValue(xmlDoc.DocumentElement, "BrandLogoUri");

                    var resources = Helper.getElement(Helper.getElement(Helper.getElement(Helper.getElement(xmlDoc.DocumentElement, "ResourceSets"), "ResourceSet"), "Resources"), "ImageryMetadata");
                    metadata.ImageUrl = Helper.getElementValue(resources, "ImageUrl");

                    var el = Helper.getElement(resources, "ImageUrlSubdomains");
                    List<string> list = new List<string>();
                    // One subdomain per child node; a missing ImageUrlSubdomains element ends in
                    // null through the catch.
                    foreach (XmlNode li in el.ChildNodes)
                    {
                        list.Add(li.InnerText);
                    }
                    metadata.ImageUrlSubdomains = list.ToArray();

                    metadata.ImageWidth = Helper.getElementIntValue(resources, "ImageWidth");
                    metadata.ImageHeight = Helper.getElementIntValue(resources, "ImageHeight");
                    metadata.ZoomMin = Helper.getElementIntValue(resources, "ZoomMin");
                    metadata.ZoomMax = Helper.getElementIntValue(resources, "ZoomMax");


                    // Provider and coverage data are read only when the URL asked for them.
                    if (imageryProviders)
                    {
                        var imageryProviderListEl = Helper.getElements(resources, "ImageryProvider");
                        List<ImageryProvider> providers = new List<ImageryProvider>();
                        foreach (var ipEl in imageryProviderListEl)
                        {
                            var item = new ImageryProvider();

                            item.Attribution = Helper.getElementValue(ipEl, "Attribution");

                            var coverageAreaList = Helper.getElements(ipEl, "CoverageArea");
                            List<CoverageArea> coverageAreas = new List<CoverageArea>();

                            foreach (var caEl in coverageAreaList)
                            {
                                var caItem = new CoverageArea();

                                caItem.ZoomMin = Helper.getElementIntValue(caEl, "ZoomMin");
                                caItem.ZoomMax = Helper.getElementIntValue(caEl, "ZoomMax");

                                el = Helper.getElement(caEl, "BoundingBox");
                                caItem.BoundingBox = new BoundingBox();
                                caItem.BoundingBox.SouthLatitude = Helper.getElementDoubleValue(el, "SouthLatitude");
                                caItem.BoundingBox.WestLongitude = Helper.getElementDoubleValue(el, "WestLongitude");
                                caItem.BoundingBox.NorthLatitude = Helper.getElementDoubleValue(el, "NorthLatitude");
                                caItem.BoundingBox.EastLongitude = Helper.getElementDoubleValue(el, "EastLongitude");

                                coverageAreas.Add(caItem);
                            }

                            item.CoverageAreas = coverageAreas.ToArray();

                            providers.Add(item);
                        }

                        metadata.ImageryProviders = providers.ToArray();
                    }
                    // Only a fully parsed document is returned.
                    return metadata;
                }
            }
            catch (Exception e)
            {

            }
            return null;
        }

        // Async elevation query
        public static void GetElevationAsync(string key, List<Point3D> points, object state, GetElevationResultHandler cb)
        {
            // Queued elevation requests carry no culture; the list is shared with the worker until
            // the callback fires.
            CheckWorker();
            var item = new GetElevationQueueItem()
            {
                Key = key,
                Points = points,
                UserState = state,
                Callback = cb
            };
            // Returns at once; heights appear in the caller's list only after the worker has run
            // the request successfully.
            _Queue.Enqueue(item);
        }

        // Sync elevation query
        public static bool GetElevation(string key, ref List<Point3D> points)
        {
            // https://docs.microsoft.com/en-us/bingmaps/rest-services/elevations/get-elevations
            string url = RestServers.Bing + "/REST/v1/Elevation/List?key=" + key + "&output=xml";
            // Coordinates for the POST body use '.' regardless of thread culture.
            NumberFormatInfo nfi = new NumberFormatInfo();
            nfi.NumberDecimalSeparator = ".";

            // Builds a flat comma-separated list alternating latitude and longitude: points
            // (X=8.5, Y=47.3) and (X=8.6, Y=47.4) give
            // points=47.3000000,8.5000000,47.4000000,8.6000000. An empty list yields just points=.
            string sPoints = "";
            foreach(var p in points)
            {
                // The comma goes before every pair except the first, so there is no leading or
                // trailing separator.
                if (sPoints != "") sPoints += ",";
                sPoints += p.Y.ToString("F7", nfi) + "," + p.X.ToString("F7", nfi);
            }
            sPoints = "points=" + sPoints;

            // The request and parsing are guarded; any exception here ends in false.
            try
            {
                var httpReq = (HttpWebRequest)HttpWebRequest.Create(url);
                // Points travel in the POST body rather than the URL, so a long list does not
                // lengthen the URL.
                httpReq.Method = "POST";
                httpReq.ContentType = "text/plain; charset=utf-8";

                byte[] data = Encoding.UTF8.GetBytes(sPoints);
                // ContentLength is the byte count of the UTF-8 body and is set before the request
                // stream is opened.
                httpReq.ContentLength = data.Length;
                // The body has to be written before GetResponse sends the request and waits for
                // the reply.
                httpReq.GetRequestStream().Write(data, 0, data.Length);

                var httpRes = (HttpWebResponse)httpReq.GetResponse();
                var xmlDoc = new XmlDocument();
                xmlDoc.Load(httpRes.GetResponseStream());

                if (Helper.getElementIntValue(xmlDoc.DocumentElement, "StatusCode") == 200)
                {
                    // Descends through ResourceSets, ResourceSet, Resources and ElevationData to
                    // Elevations, whose children hold one height per requested point.
                    var el = Helper.getElement(Helper.getElement(Helper.getElement(Helper.getElement(Helper.getElement(xmlDoc.DocumentElement, "ResourceSets"), "ResourceSet"), "Resources"), "ElevationData"), "Elevations");
                    // Heights are matched to points by position, so they are applied only when the
                    // counts agree; a mismatch returns false without touching the list.
                    if (el.ChildNodes.Count == points.Count)
                    {
                        for (int i = 0; i < el.ChildNodes.Count; i++)
                        {
                            var p = points[i];
                            // Z receives the integer read from the i-th child of Elevations.
                            p.Z = Helper.getElementIntValue(el.ChildNodes[i] as XmlElement, null);
                            // Reading, changing and writing back the element keeps the new Z in
                            // the list whether Point3D is a value type or a reference type.
                            points[i] = p;
                        }
                        // The caller's list now holds the heights; the ref parameter still refers
                        // to the same list object.
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
            }
            // False covers a failed request, a non-200 body status and a count mismatch.
            return false;
        }

        // Async elevation query
        public async static Task<List<Point3D>> GetElevationAsync2(string key, List<Point3D> points)
        {
            // https://docs.microsoft.com/en-us/bingmaps/rest-services/elevations/get-elevations
            string url = RestServers.Bing + "/REST/v1/Elevation/List?key=" + key + "&output=xml";
            // Awaitable counterpart of GetElevation outside the worker queue; instead of a bool it
            // returns the same list updated in place, or null on failure.
            NumberFormatInfo nfi = new NumberFormatInfo();
            nfi.NumberDecimalSeparator = ".";

            // Same latitude-first point list in the body as the blocking form.
            string sPoints = "";
            foreach (var p in points)
            {
                if (sPoints != "") sPoints += ",";
                sPoints += p.Y.ToString("F7", nfi) + "," + p.X.ToString("F7", nfi);
            }
            sPoints = "points=" + sPoints;

            try
            {
                var httpReq = (HttpWebRequest)HttpWebRequest.Create(url);
                httpReq.Method = "POST";
                httpReq.ContentType = "text/plain; charset=utf-8";

                byte[] data = Encoding.UTF8.GetBytes(sPoints);
                httpReq.ContentLength = data.Length;
                // The request body is written synchronously; only the wait for the reply is
                // awaited.
                httpReq.GetRequestStream().Write(data, 0, data.Length);

                var httpRes = (HttpWebResponse)await httpReq.GetResponseAsync();
                var xmlDoc = new XmlDocument();
                xmlDoc.Load(httpRes.GetResponseStream());

                if (Helper.getElementIntValue(xmlDoc.DocumentElement, "StatusCode") == 200)
                {
                    var el = Helper.getElement(Helper.getElement(Helper.getElement(Helper.getElement(Helper.getElement(xmlDoc.DocumentElement, "ResourceSets"), "ResourceSet"), "Resources"), "ElevationData"), "Elevations");
                    // Same count rule: exactly one Elevations child per point, or no update at
                    // all.
                    if (el.ChildNodes.Count == points.Count)
                    {
                        for (int i = 0; i < el.ChildNodes.Count; i++)
                        {
                            var p = points[i];                            
                            p.Z = Helper.getElementIntValue(el.ChildNodes[i] as XmlElement, null);
                            points[i] = p;
                        }
                        // The returned list is the caller's own instance, not a copy.
                        return points;
                    }
                }
            }
            catch (Exception e)
            {
            }
            // Null covers every failure case that makes the blocking form return false.
            return null;
        }

        /// <summary>
        /// Creates a Google map tiles session by posting a JSON body with map type, language and
        /// region plus any optional fields that are not null, then deserializing the JSON reply
        /// into GoogleSession with Newtonsoft.Json. Any failure returns null, and the session is
        /// not stored in this class.
        /// </summary>
        public static GoogleSession CreateGoogleSession(string apiKey, string mapType, string lang, string region, string imageFormat = null, string scale = null, string highDPI = null, string[] layerTypes = null, bool? overlay =null)
        {
            // The three required values are always written as JSON strings; in C# a null
            // concatenates as an empty string, so a null mapType, lang or region becomes "".
            string postData = "{\"mapType\": \"" + mapType + "\", \"language\": \"" + lang + "\", \"region\": \"" + region +"\"";
            // Each optional field is appended with a leading comma only when its argument is not
            // null, so the commas between fields stay balanced.
            if (imageFormat != null) postData += ",\"imageFormat\": \"" + imageFormat + "\"";
            if (scale != null) postData += ",\"scale\": \"" + scale + "\"";
            if (highDPI != null) postData += ",\"highDpi\": \"" + highDPI + "\"";
            // An empty layerTypes array is treated like null and left out.
            if (layerTypes != null && layerTypes.Length > 0)
            {
                // Join with the quote-comma-quote separator turns {layerRoadmap, layerStreetview}
                // into "layerTypes": [ "layerRoadmap","layerStreetview" ].
                postData += ",\"layerTypes\": [ \"" + String.Join("\",\"", layerTypes) + "\" ]";
            }
            // overlay is written as a bare JSON boolean, whereas scale and highDpi are sent as
            // strings.
            if (overlay != null) postData += ",\"overlay\": " + ((bool)overlay ? "true" : "false");
            // For roadmap, en-US, US with only overlay false the body is {"mapType": "roadmap",
            // "language": "en-US", "region": "US","overlay": false}.
            postData += "}";

            try
            {
                // The API key travels in the URL query; the session parameters travel in the body.
                var httpReq = (HttpWebRequest)HttpWebRequest.Create(RestServers.GoogleTiles + "/v1/createSession?key=" + apiKey);
                httpReq.Method = "POST";
                httpReq.ContentType = "application/json";

                byte[] data = Encoding.UTF8.GetBytes(postData);
                httpReq.GetRequestStream().Write(data, 0, data.Length);

                // A non-success HTTP status makes GetResponse throw, which ends in the null
                // return.
                var httpRes = (HttpWebResponse)httpReq.GetResponse();

                using (var reader = new StreamReader(httpRes.GetResponseStream(), Encoding.UTF8))
                {
                    // The reader wraps the response stream and is disposed once the whole body has
                    // been read and deserialized.
                    return JsonConvert.DeserializeObject<GoogleSession>(reader.ReadToEnd());
                }
            }
            catch (Exception e)
            {
            }
            // Null means the session could not be created for any reason.
            return null;
        }
    }
}
