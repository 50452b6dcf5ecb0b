namespace MemberManager.Common.Spatial
{
    /// <summary>
    /// Location represented as Latitude and Longitude
    /// </summary>
    /// <remarks>
    /// There are some cases were we will be unable to parse an address location WKT to DbGeography.
    /// In these cases we can manually populate this LatLong class and send up the longitude/latitude directly to avoid 
    /// having to provide a complete and accurate address to be able to save the location.
    /// </remarks>
    public class LatLong
    {

        /// <summary>
        /// Latitude
        /// </summary>
        public double Latitude { get; set; }
        /// <summary>
        /// Longitude
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// Null when the coordinate system is not given; neither formatter uses it.
        /// </summary>
        public int? SRID { get; set; }

        /// <summary>
        /// Zero latitude shows N and zero longitude shows W, e.g. 0,0 gives "0 N, 0 W"; values keep
        /// their signs.
        /// </summary>
        public override string ToString() => $"{Latitude} {((Latitude >= 0d) ? "N" : "S")}, {Longitude} {((Longitude <= 0d) ? "W" : "E")}";
        /// <summary>
        /// Latitude comes first with no space, e.g. "53.5,-113.5"; numbers use the invariant
        /// culture's format.
        /// </summary>
        public string ToGoogleLocationString() => FormattableString.Invariant($"{Latitude},{Longitude}");
    }
}
