/*
 * Holds a postal address for forms and display, with validation attributes whose requirement on
 * the main fields depends on IsRequired. Computed properties derive emptiness and two display
 * strings from the raw fields. FromGeocodingResult builds an instance from a geocoding result by
 * picking address components by their type tags. The country defaults to "CA", and both IsEmpty
 * and the geocoding mapping depend on that default.
 */
using System.ComponentModel.DataAnnotations;
using System.Text;
using MemberManager.Common.Annotations;
using MemberManager.Common.LocationData;
using MemberManager.Common.Spatial;

namespace MemberManager.Common;

public class AddressDto
{
    /// <summary>
    /// Drives the RequiredIf attributes below: when true, Address1, City, RegionCode, PostalCode
    /// and CountryCode become required, while Address2 is never required.
    /// </summary>
    public bool IsRequired { get; set; }

    [StringLength(200)]
    [RequiredIf(nameof(IsRequired), true)]
    [Display(Name = "Address Line 1")]
    public string? Address1 { get; set; }

    [StringLength(200)]
    [Display(Name = "Address Line 2")]
    public string? Address2 { get; set; }

    [StringLength(100)]
    [RequiredIf(nameof(IsRequired), true)]
    public string? City { get; set; }

    [RequiredIf(nameof(IsRequired), true)]
    [StringLength(3)]
    [Display(Name = "Province / State")]
    public string? RegionCode { get; set; }

    [StringLength(10)]
    [Display(Name = "Postal / Zip Code")]
    [RequiredIf(nameof(IsRequired), true)]
    public string? PostalCode { get; set; }

    [StringLength(3)]
    [Display(Name = "Country")]
    [RequiredIf(nameof(IsRequired), true)]
    public string? CountryCode { get; set; } = "CA";

    public LatLong? LatLong { get; set; }

    public bool IsBadAddress { get; set; }

    public bool HasAddress2 => !string.IsNullOrWhiteSpace(Address2);

    public bool HasCountryCode => !string.IsNullOrWhiteSpace(CountryCode);

    /// <summary>
    /// Treats a country of "CA" as blank, so a fresh instance holding only its default country
    /// still counts as empty; any other country code makes it non-empty.
    /// </summary>
    public bool IsEmpty => string.IsNullOrWhiteSpace(Address1) && string.IsNullOrWhiteSpace(Address2) && string.IsNullOrWhiteSpace(City) &&
                           string.IsNullOrWhiteSpace(RegionCode) && string.IsNullOrWhiteSpace(PostalCode) &&
                           (string.IsNullOrWhiteSpace(CountryCode) || CountryCode == "CA");

    /// <summary>
    /// Multi-line form with one entry per line: Address1, Address2 if present, "City, Region",
    /// postal code, then country if present. For 1 Main St, Toronto, ON, M5V 1A1, CA this yields
    /// four lines ending in CA. The final Trim drops the trailing newline and any leading blank
    /// line left by a missing Address1.
    /// </summary>
    public string FormattedAddress
    {
        get
        {
            var sb = new StringBuilder();

            sb.AppendLine(Address1);

            if (HasAddress2)
            {
                sb.AppendLine(Address2);
            }

            sb.AppendLine($"{City}, {RegionCode}")
                .AppendLine(PostalCode);

            if (HasCountryCode)
            {
                sb.AppendLine(CountryCode);
            }

            return sb.ToString().Trim();
        }
    }

    /// <summary>
    /// Single-line form with two spaces before the postal and country codes; the comma after City
    /// appears only when there is no Address2. Trim removes spaces at the ends left by missing
    /// first or last parts, but gaps inside the string remain.
    /// </summary>
    public string FullAddress
    {
        get
        {
            if (HasAddress2)
            {
                return $"{Address1} {Address2} {City} {RegionCode}  {PostalCode}  {CountryCode}".Trim();
            }

            return $"{Address1} {City}, {RegionCode}  {PostalCode}  {CountryCode}".Trim();
        }
    }

    /// <summary>
    /// For example:
    /// {
    /// "address_components" : [
    ///    {
    ///       "long_name" : "1600",
    ///       "short_name" : "1600",
    ///       "types" : [ "street_number" ]
    ///    },
    ///    {
    ///       "long_name" : "Amphitheatre Pkwy",
    ///       "short_name" : "Amphitheatre Pkwy",
    ///       "types" : [ "route" ]
    ///    },
    ///    {
    ///       "long_name" : "Mountain View",
    ///       "short_name" : "Mountain View",
    ///       "types" : [ "locality", "political" ]
    ///    },
    ///    {
    ///       "long_name" : "Santa Clara County",
    ///       "short_name" : "Santa Clara County",
    ///       "types" : [ "administrative_area_level_2", "political" ]
    ///    },
    ///    {
    ///       "long_name" : "California",
    ///       "short_name" : "CA",
    ///       "types" : [ "administrative_area_level_1", "political" ]
    ///    },
    ///    {
    ///       "long_name" : "United States",
    ///       "short_name" : "US",
    ///       "types" : [ "country", "political" ]
    ///    },
    ///    {
    ///       "long_name" : "94043",
    ///       "short_name" : "94043",
    ///       "postcode_localities" : [
    ///          "Mountain View",
    ///          "Moffett Field"
    ///       ],
    ///       "types" : [ "postal_code" ]
    ///    }
    /// ],
    /// "formatted_address" : "1600 Amphitheatre Pkwy, Mountain View, CA 94043, USA",
    /// "geometry" : {
    ///    "location" : {
    ///       "lat" : 37.4217570,
    ///       "lng" : -122.0848820
    ///    },
    ///    "location_type" : "ROOFTOP",
    ///    "viewport" : {
    ///       "northeast" : {
    ///          "lat" : 37.4231059802915,
    ///          "lng" : -122.0835330197085
    ///       },
    ///       "southwest" : {
    ///          "lat" : 37.4204080197085,
    ///          "lng" : -122.0862309802915
    ///       }
    ///    }
    /// },
    /// "partial_match" : true,
    /// "place_id" : "ChIJ2eUgeAK6j4ARbn5u_wAGqWA",
    /// "plus_code" : {
    ///    "compound_code" : "CWC8+W7 Mountain View, California, United States",
    ///    "global_code" : "849VCWC8+W7"
    /// },
    /// "types" : [ "premise" ]
    ///},
    /// </summary>
    /// <param name="geocodingResult"></param>
    /// <returns></returns>
    public static AddressDto? FromGeocodingResult(GeocodingResult geocodingResult)
    {
        if (geocodingResult == null)
        {
            return null;
        }

        var result = new AddressDto();

        if (geocodingResult.Geometry?.Location != null)
        {
            // Coordinates are stored with SRID 4326, the WGS 84 latitude/longitude system.
            result.LatLong = new LatLong
            {
                Latitude = geocodingResult.Geometry.Location.Latitude,
                Longitude = geocodingResult.Geometry.Location.Longitude,
                SRID = 4326
            };
        }

        // With no components, the result carries only the coordinates plus the default "CA"
        // country.
        if (!geocodingResult.AddressComponents.Any())
        {
            return result;
        }

        var components = geocodingResult.AddressComponents;

        // Prefers a ready street_address component; otherwise joins the street number and the
        // route, so "1600" and "Amphitheatre Pkwy" give "1600 Amphitheatre Pkwy". A street number
        // without a route leaves Address1 null.
        if (components.Exists(ac => ac.Types.Contains("street_address")))
        {
            result.Address1 = components.First(ac => ac.Types.Contains("street_address")).LongName;
        }
        else if (components.Exists(ac => ac.Types.Contains("street_number")))
        {
            if (components.Exists(ac => ac.Types.Contains("route")))
            {
                var streetNumber = components.First(ac => ac.Types.Contains("street_number"));
                var route = components.First(ac => ac.Types.Contains("route"));
                result.Address1 = $"{streetNumber.LongName} {route.ShortName}";
            }
        }

        // A subpremise becomes "Unit #" plus its name; failing that, the level-2 administrative
        // area (a county in the sample above) fills Address2.
        if (components.Exists(ac => ac.Types.Contains("subpremise")))
        {
            result.Address2 = $"Unit #" + components.First(ac => ac.Types.Contains("subpremise")).LongName;
        }
        else if (components.Exists(ac => ac.Types.Contains("administrative_area_level_2")))
        {
            result.Address2 = components.First(ac => ac.Types.Contains("administrative_area_level_2")).LongName;
        }

        // Each field takes the first matching component or null. Region and country use short
        // names such as "CA" and "US", so when there is no country component, the default "CA" is
        // replaced with null.
        result.City = components.FirstOrDefault(ac => ac.Types.Contains("locality"))?.LongName;
        result.RegionCode = components.FirstOrDefault(ac => ac.Types.Contains("administrative_area_level_1"))?.ShortName;
        result.PostalCode = components.FirstOrDefault(ac => ac.Types.Contains("postal_code"))?.LongName;
        result.CountryCode = components.FirstOrDefault(ac => ac.Types.Contains("country"))?.ShortName;

        return result;
    }
}
