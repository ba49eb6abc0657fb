using System;

namespace LandXmlLib.Readers
{
    /// <summary>
    /// Interface for reading XML nodes into POCO Objects and minding the Parent-Child relationship
    /// </summary>
    /// <typeparam name="T">The XML POCO Type that is being read</typeparam>
    /// <typeparam name="TParent">The Parent POCO Type which is to be set</typeparam>
    interface IBaseObjectReader<out T, out TParent>: IBaseObjectReader<T>, IBaseObjectReader
        where T: new()
        where TParent: class
    {
        /// <summary>
        /// The parent object that the read value is attached to, so the parent-child link is kept
        /// while reading.
        /// </summary>
        TParent ParentPoco { get; }
    }

    /// <summary>
    /// Interface for reading XML nodes into POCO Objects
    /// </summary>
    /// <typeparam name="T">The XML POCO Type that is being read</typeparam>
    interface IBaseObjectReader<out T> : IBaseObjectReader
        where T: new()
    {
        /// <summary>
        /// The object filled in by Read; T must have a parameterless constructor so the reader can
        /// create it.
        /// </summary>
        T XmlPoco { get; }
    }

    /// <summary>
    /// Non-generic base so readers of different types can be held and run together.
    /// </summary>
    interface IBaseObjectReader
    {
        void Read();
    }
}
