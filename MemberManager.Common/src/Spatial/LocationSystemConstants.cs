/*
 * Holds spatial constants: SRID 4326 identifies WGS 84 latitude and longitude coordinates, and the
 * other two values give a fixed point in degrees.
 */
namespace MemberManager.Common.Spatial
{
    public static class LocationSystemConstants
    {
        public const int Srid4326 = 4326;
        public const double EdmontonAlbertaLongitude = -113.4937;
        public const double EdmontonAlbertaLatitude = 53.5461;
    }
}
