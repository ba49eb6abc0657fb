using System;

namespace TeltaTro.Routing
{
    /// <summary>
    /// Enumeration representing Units for angle measure.
    /// </summary>
    public enum AngleUnit
    {
        /// <summary>
        /// Degree for expressing plane angles
        /// </summary>
        Degree,
        /// <summary>
        /// Gon
        /// </summary>
        Gon,
        /// <summary>
        /// Grad
        /// </summary>
        Grad,
        /// <summary>
        /// Minute for expressing plane angles
        /// </summary>
        Minute,
        /// <summary>
        /// Radians defined as ratio of two lengths
        /// </summary>
        Radian,
        /// <summary>
        /// Second for expressing plane angles
        /// </summary>
        Second,        
    }
    
    /// <summary>
    /// Represent the features defined for avoidance from UTRS service
    /// </summary>
    public enum AvoidFeature
    {
        /// <summary>
        /// Avoid Highway Road Types
        /// </summary>
        Highway,
    };

    /// <summary>
    /// Enumeration representing how an isochrone or isodistance band should be constructed based
    /// on interval values.
    /// </summary>
    public enum BandingStyle
    {
        /// <summary>
        /// Indicates that the contour ring extends outward from its predicessor and encompases
        /// it. In this case the first band retuned will be the equivalent of the nth band 
        /// specified in the request.
        /// </summary>
        Encompassing,
        /// <summary>
        /// Indicates that the contour ring extends outward from its predicessor and appears donut
        /// shaped. In this case the first band retuned will be the equivalent of the first band 
        /// specified in the request
        /// </summary>
        Donut,
    };

    /// <summary>
    /// Enumeration representing location based compass directions
    /// </summary>
    public enum CompassDirection
    {
        /// <summary>
        /// North direction
        /// </summary>
        North,
        /// <summary>
        /// North East direction
        /// </summary>
        NorthEast,
        /// <summary>
        /// East direction
        /// </summary>
        East,
        /// <summary>
        /// South East direction
        /// </summary>
        SouthEast,
        /// <summary>
        /// South direction
        /// </summary>
        South,
        /// <summary>
        /// South West direction
        /// </summary>
        SouthWest,
        /// <summary>
        /// West direction
        /// </summary>
        West,
        /// <summary>
        /// North West direction
        /// </summary>
        NorthWest
    };

    /// <summary>
    /// Enumeration represeting the types of detail style the first directions element when requesting
    /// "Terse" directions.
    /// </summary>
    public enum DirectionsFocus
    {
        /// <summary>
        /// Indicates that the first directions element should simply state what to do on first entering the 
        /// road we are on - turn right, turn left, continue etc...
        /// </summary>
        None,
        /// <summary>
        /// Indicates that that the first directions element should state what to do on first entering the 
        /// road we are on relative to the route starting point - turn right, turn left, continue etc...
        /// </summary>
        Start,
        /// <summary>
        /// Indicates that that the first directions element should state what to do on first entering the 
        /// road we are on relative to the route destination - turn right, turn left, continue etc...
        /// </summary>
        End
    };

    /// <summary>
    /// Enumeration representing the directions style to return with a calculated route.
    /// </summary>
    public enum DirectionsStyle
    {
        /// <summary>
        /// Indicates that the full directions should be returned
        /// </summary>
        Normal,
        /// <summary>
        ///  Indicates that an "abbreviated" directions description should be returned
        /// </summary>
        Terse
    };

    /// <summary>
    /// Enumeration representing the Junction types defined by TeltaTro Routing Service.
    /// </summary>
    public enum JunctionType
    {
        /// <summary>
        /// Junction Type is not known
        /// </summary>
        Unknown,
        /// <summary>
        /// Junction other than Simple type
        /// </summary>
        Other,
        /// <summary>
        /// Simple Junction type
        /// </summary>
        Simple
    }

    /// <summary>
    /// Enumeration representing road one-way traffic modes.
    /// </summary>
    public enum OneWayType
    {
        /// <summary>
        /// Traffic can proceed in both directions (i.e. road is not One-Way)
        /// </summary>
        BiDirectional,  
        /// <summary>
        /// Traffic can proceed FROM the first junction TO the second junction
        /// </summary>
        FromTo,         
        /// <summary>
        /// Traffic can proceed FROM the second junction TO the first junction
        /// </summary>
        ToFrom,
        /// <summary>
        /// Road is non-traversable - either it is not crossable on foot or the road has restricted access
        /// </summary>
        NonTraversable,
    };

    /// <summary>
    /// Enumeration representing Road Types.
    /// </summary>
    public enum RoadType
    {
        /// <summary>
        /// Members have no explicit values, so each takes its position from 0. Inserting or
        /// reordering a member shifts the value of every later one. The members are kept in
        /// alphabetical order.
        /// </summary>
        ACCESS_WAY,
        BACK_ROAD,
        CONNECTOR,
        FERRY,
        FOOTPATH,
        /// <summary>
        /// Most road classes come in four area variants, listed as dense urban, rural, suburban and
        /// urban. Limited access, local, major local, major, minor local, normal, primary highway
        /// and secondary highway all follow this pattern.
        /// </summary>
        LIMITED_ACCESS_DENSE_URBAN,
        LIMITED_ACCESS_RURAL,
        LIMITED_ACCESS_SUBURBAN,
        LIMITED_ACCESS_URBAN,
        LOCAL_ROAD_DENSE_URBAN,
        LOCAL_ROAD_RURAL,
        LOCAL_ROAD_SUBURBAN,
        LOCAL_ROAD_URBAN,
        MAJOR_LOCAL_ROAD_DENSE_URBAN,
        MAJOR_LOCAL_ROAD_RURAL,
        MAJOR_LOCAL_ROAD_SUBURBAN,
        MAJOR_LOCAL_ROAD_URBAN,
        MAJOR_ROAD_DENSE_URBAN,
        MAJOR_ROAD_RURAL,
        MAJOR_ROAD_SUBURBAN,
        MAJOR_ROAD_URBAN,
        MINOR_LOCAL_ROAD_DENSE_URBAN,
        MINOR_LOCAL_ROAD_RURAL,
        MINOR_LOCAL_ROAD_SUBURBAN,
        MINOR_LOCAL_ROAD_URBAN,
        NORMAL_ROAD_DENSE_URBAN,
        NORMAL_ROAD_RURAL,
        NORMAL_ROAD_SUBURBAN,
        NORMAL_ROAD_URBAN,
        PRIMARY_HIGHWAY_DENSE_URBAN,
        PRIMARY_HIGHWAY_RURAL,
        PRIMARY_HIGHWAY_SUBURBAN,
        PRIMARY_HIGHWAY_URBAN,
        /// <summary>
        /// Ramps are split two ways: by area (dense urban, rural, suburban, urban) and by the class
        /// of road they serve (limited access, major road, primary highway, secondary highway).
        /// Both kinds sit in one alphabetical run.
        /// </summary>
        RAMP_DENSE_URBAN,
        RAMP_LIMITED_ACCESS,
        RAMP_MAJOR_ROAD,
        RAMP_PRIMARY_HIGHWAY,
        RAMP_RURAL,
        RAMP_SECONDARY_HIGHWAY,
        RAMP_SUBURBAN,
        RAMP_URBAN,
        SECONDARY_HIGHWAY_DENSE_URBAN,
        SECONDARY_HIGHWAY_RURAL,
        SECONDARY_HIGHWAY_SUBURBAN,
        SECONDARY_HIGHWAY_URBAN,
    };

    /// <summary>
    /// Enumeration representing the Road Type Preference.
    /// </summary>
    public enum RoadTypePreference
    {
        /// <summary>
        /// Values follow declaration order from High as 0 to Avoid as 3, so the number rises as the
        /// preference falls. Reordering the members changes what each number means.
        /// </summary>
        High,
        Medium,
        Low,
        Avoid
    };

    /// <summary>
    /// Enumeration that represents the Route Preference used in Matrix Routing service.
    /// </summary>
    public enum RoutePreference
    {
        /// <summary>
        /// Route matrix content will be the fastest route to the destination.
        /// </summary>
        Fastest,
        /// <summary>
        /// Route matrix content will be the shortest route to the destination.
        /// </summary>
        Shortest
    }

    /// <summary>
    /// Enumeration representing Units for time.
    /// </summary>
    public enum TimeUnit
    {
        /// <summary>
        /// Second is base unit
        /// </summary>
        Second,
        /// <summary>
        /// Minute
        /// </summary>
        Minute,
        /// <summary>
        /// Hour
        /// </summary>
        Hour
    }

    /// <summary>
    /// Enumeration Travel Time representing the preference to use in the computation of Matrix routing options.
    /// </summary>
    public enum TravelTimePreference
    {
        /// <summary>
        /// Expected Travel Time begins on leaving the starting point from of the route.
        /// </summary>
        StartTravel,
        /// <summary>
        /// Expected Travel Time should end on arriving at the route destination.
        /// </summary>
        EndTravel
    }


    /// <summary>
    /// Enumeration representing Units for speed.
    /// </summary>
    public enum VelocityUnit
    {
        /// <summary>
        /// Mph
        /// </summary>
        Mph,
        /// <summary>
        /// Kph
        /// </summary>
        Kph,
        /// <summary>
        /// Metres per second
        /// </summary>
        Mtps
    }
}
