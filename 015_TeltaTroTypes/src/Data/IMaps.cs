using System.Collections.Generic;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Describes MapBasic Map statement and its dependent functions
    /// </summary>
    [MapBasicExclude]
    public interface IMaps : IReadOnlyList<IMap>
    {
        /// <summary>
        /// Returns the map containing the window with the most recent focus. A map with no windows open or in focus
        /// returns -1 for inactive windows.
        /// </summary>
        IMap MostRecentMap { get; }

        /// <summary>
        /// Creates a new map from specified tables: the FromMap() function with a MapperInfoType argument of MAPPER_INFO_WINDOW_ID will return
        /// the new map's WindowID, and the FromMap() function with a MapperInfoType argument of MAPPER_INFO_MAPS_OPENED will treat the
        /// new map as the most recent map. If there are no tables open, Mapper Select cannot be used to open tables to the map. In this case, the
        /// Map command will only create a window
        /// </summary>
        /// <param name="tables"></param>
        /// <returns></returns>
        IMap AddMap(params ITable[] tables);

        /// <summary>
        /// Creates a new map from specified the tables for tableAliases. It will add each of these tables to the TeltaTro.Mapper class if they do not already exist.
        /// </summary>
        /// <param name="tableAliases"></param>
        /// <returns></returns>
        IMap AddMap(params string[] tableAliases);

        /// <summary>
        /// Returns a map for the specified window Id
        /// </summary>
        /// <param name="windowId">The teltatro window Id.</param>
        /// <returns></returns>
        IMap GetMapByWindowId(int windowId);

        /// <summary>
        /// Closes a map specified by the map instance.
        /// </summary>
        /// <param name="map"></param>
        void RemoveMap(IMap map);

        /// <summary>
        /// Closes a map specified by window id.
        /// </summary>
        /// <param name="windowId"></param>
        void RemoveMap(int windowId);
    }
}
