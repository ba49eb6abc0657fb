/*
 * Reads a rainfall profile XML file in one forward pass into a RainfallProfile that holds P
 * entries, each holding R entries. Element start and end events share a few local variables: the
 * list of finished P entries, the list of R entries for the P being read, and the current P and R
 * objects. End tags move the collected lists into arrays on their parent. Three static helpers
 * parse attribute values into the model, and any exception during reading or parsing makes
 * InitRedxXML return false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using LandXMLLib.XMLClasses.Redx;

namespace LandXMLLib
{
    public class RedxXMLReader
    {
        public RedxXMLReader() { }

        /// <summary>
        /// Returns true when the whole file was read. On false, the out value may hold a profile
        /// built up to the point of failure, or null if no root element was reached.
        /// </summary>
        public bool InitRedxXML(string filePath, out RainfallProfile rainfallProfile)
        {
            rainfallProfile = null;

            try
            {
                using (XmlReader reader = XmlReader.Create(filePath))
                {
                    RainfallData rainfallData = null;
                    RainDrop rainDrop = null;
                    List<RainfallData> rainfallDataList = null;
                    List<RainDrop> rainDropList = null;

                    while (reader.Read())
                    {

                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            if (reader.Name == "Author") { } // nothing to do

                            if (reader.Name == "RainfallProfile") //Root Node
                            {
                                // A second RainfallProfile element reuses the same profile, so its
                                // attributes overwrite those of the first.
                                if (rainfallProfile == null) //if it is null create a new instance for it
                                {
                                    rainfallProfile = new RainfallProfile();
                                    rainfallProfile.StartDateSet = 0; //0 means unset
                                    rainfallProfile.StartTimeSet = 0; //0 means unset
                                    rainfallProfile.RainfallEntries = 0; //default to 0
                                    rainfallProfile.TimeStep = 1; //default minimum Time step is 1
                                }

                                if (reader.HasAttributes)
                                {
                                    ReadRainfallProfileAttributes(reader, ref rainfallProfile); // ref will alter the actual object (call by reference)
                                    // MoveToNextAttribute leaves the reader on an attribute node;
                                    // moving back to the element is needed so that IsEmptyElement
                                    // and the later Name checks refer to the element again.
                                    reader.MoveToElement();
                                }

                                // A self-closing root produces no end-element event, so the data
                                // list is moved onto the profile here instead of in the
                                // end-element branch.
                                if (reader.IsEmptyElement) //no child data provided
                                {
                                    if (rainfallDataList != null)
                                    {
                                        rainfallProfile.RainfallData = rainfallDataList.ToArray();
                                        rainfallDataList = null;
                                    }
                                }
                            }

                            // Each P starts a fresh RainfallData; a self-closing P has no drops
                            // and is stored at once, while a P with children waits for its end
                            // tag.
                            if (reader.Name == "P")
                            {
                                if (rainfallDataList == null) //Create new list 
                                {
                                    rainfallDataList = new List<RainfallData>();
                                }

                                rainfallData = new RainfallData();

                                if (reader.HasAttributes)
                                {
                                    ReadRainfallDataAttributes(reader, rainfallData);
                                    reader.MoveToElement();
                                }

                                if (reader.IsEmptyElement) //no child data provided
                                {
                                    rainfallDataList.Add(rainfallData); //add the Data to the data list 
                                }
                            }

                            // R elements gather in rainDropList for the P currently open; every
                            // stored R also raises RainfallEntries, so that count covers the drops
                            // of all P entries in the file.
                            if (reader.Name == "R")
                            {
                                if (rainDropList == null) //Create new list 
                                {
                                    rainDropList = new List<RainDrop>();
                                }

                                rainDrop = new RainDrop();

                                if (reader.HasAttributes)
                                {
                                    ReadRainfallRaindropAttributes(reader, rainDrop);
                                    reader.MoveToElement();
                                }

                                // A self-closing R gets no end tag, so it is stored here; clearing
                                // rainDrop marks it as already stored.
                                if (reader.IsEmptyElement) //no child data provided
                                {
                                    if (rainDropList != null)
                                    {
                                        rainDropList.Add(rainDrop); //add the Data to the data list    
                                        rainfallProfile.RainfallEntries++; //increment the rainfall entries attribute
                                        rainDrop = null;
                                    }
                                }
                            }
                        }
                        else if (reader.NodeType == XmlNodeType.EndElement)
                        {
                            // Closing the root turns the collected P entries into the profile's
                            // array; without this step no P data would appear on the profile.
                            if (reader.Name == "RainfallProfile")
                            {
                                if (rainfallDataList != null)
                                {
                                    rainfallProfile.RainfallData = rainfallDataList.ToArray();
                                    rainfallDataList = null;
                                }
                            }

                            // Closing a P attaches the R entries gathered since it opened and adds
                            // the P to the data list; clearing rainDropList starts the next P with
                            // an empty set.
                            if (reader.Name == "P")
                            {
                                if (rainDropList != null)
                                {
                                    rainfallData.RainDrops = rainDropList.ToArray();
                                    rainDropList = null;
                                    rainfallDataList.Add(rainfallData);
                                }
                            }

                            // An R that has content or child nodes is stored when its end tag
                            // arrives.
                            if (reader.Name == "R")
                            {
                                if (rainDropList != null && rainDrop != null)
                                {
                                    rainDropList.Add(rainDrop);
                                    rainfallProfile.RainfallEntries++;
                                    rainDrop = null;
                                }
                            }
                        }                       
                    }
                }
            }
            catch
            {
                // Any failure, such as a missing file, malformed XML or a non-numeric attribute,
                // ends reading and reports false without rethrowing.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies known root attributes onto the profile and ignores all others; StartDate and
        /// StartTime also set their flag to 1, and a non-integer NumProfiles or Timestep throws,
        /// which the caller turns into false.
        /// </summary>
        private static void ReadRainfallProfileAttributes(XmlReader reader, ref RainfallProfile rainProfile)
        {
            while (reader.MoveToNextAttribute())
            {
                switch (reader.Name)
                {
                    case ("Title"):
                        rainProfile.Title = reader.Value;
                        break;
                    case ("StartDate"):
                        rainProfile.StartDate = reader.Value;
                        rainProfile.StartDateSet = 1;
                        break;
                    case ("StartTime"):
                        rainProfile.StartTime = reader.Value;
                        rainProfile.StartTimeSet = 1;
                        break;
                    case ("NumProfiles"):
                        rainProfile.NumberOfProfiles = Int32.Parse(reader.Value);
                        break;
                    case ("Timestep"):
                        rainProfile.TimeStep = Int32.Parse(reader.Value);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Reads T as the duration and Index as the entry index, both as integers; unknown
        /// attributes are skipped.
        /// </summary>
        private static void ReadRainfallDataAttributes(XmlReader reader, RainfallData rainfallData)
        {
            while (reader.MoveToNextAttribute())
            {
                switch (reader.Name)
                {
                    case ("T"):
                        rainfallData.RainfallDuration = Int32.Parse(reader.Value);
                        break;
                    case ("Index"):
                        rainfallData.RainfallDataIndex = Int32.Parse(reader.Value);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Reads Index as an integer and R as the depth; other attributes are skipped.
        /// </summary>
        private static void ReadRainfallRaindropAttributes(XmlReader reader, RainDrop rainDrop)
        {
            while (reader.MoveToNextAttribute())
            {
                switch (reader.Name)
                {
                    case ("Index"):
                        rainDrop.RainIndex = Int32.Parse(reader.Value);
                        break;
                    case ("R"):
                        // Double.Parse uses the invariant culture, so "1.5" reads the same
                        // under any locale.
                        rainDrop.RainDepth = Double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
