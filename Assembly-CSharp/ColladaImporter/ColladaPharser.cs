using UnityEngine;
using System;
using System.IO;
using System.Xml;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Globalization;

namespace ColladaImporter
{
    /// <summary>
    /// Generic Item like CMesh, CCamera, CLight
    /// </summary>
    public class ColladaItem
    {
        protected Matrix4x4 _local_matrix;
        protected string _name;

        #region Getter and Setters
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public Matrix4x4 matrix
        {
            get { return _local_matrix; }
            set { _local_matrix = value; }
        }
        #endregion
    }

    /// <summary>
    /// CCameras to the Xml file
    /// </summary>
    public class CCamera : ColladaItem { }

    /// <summary>
    /// CLights to the Xml file
    /// </summary>
    public class CLight : ColladaItem { }

    /// <summary>
    /// CMeshes to the Xml file
    /// </summary>
    public class CMesh : ColladaItem { }

    /// <summary>
    /// Reading a Collada File and pharse internal Structure
    /// </summary>
    public class ColladaPharser
    {
        //lists
        private List<CMesh> meshlist = new List<CMesh>();
        private List<CLight> lightsList = new List<CLight>();
        private List<CCamera> camerasList = new List<CCamera>(); 

        //relevant xml elements for scene description
        private string elements_on_screen = "library_visual_scenes";


        CMesh mesh = new CMesh();
        CLight light = new CLight();
        CCamera camera = new CCamera();

       

        /// <summary>
        /// initialise the ColladaReader ->RAM, Xml-> structure
        /// </summary>
        public ColladaPharser() { }

        /// <summary>
        /// Results are appended to the same list on every call, so parsing one document twice
        /// records each object twice.
        /// </summary>
        public void pharseColladaXml(XmlDocument doc)
        {
            // Levels read below are library_visual_scenes, then visual_scene, then node; nodes
            // nested inside another node are not recorded.
            XmlNodeList visualSceneLibraries = doc.GetElementsByTagName(elements_on_screen);
            //the just interested in the visual scene lib
            //along these include it has:

            //<node id="Cube_001">
            //<node type="JOINT" id="Armature_001">
            string mdlMatch = @"_\d{3}$"; 


            //foreach node within the library
            foreach (XmlNode library in visualSceneLibraries)
            {

                //get the node id
                //the id determines if the node is a matrix etc...
                string extractedName = string.Empty;

                //next child of level 1
                //  contains:
                //  element = id or node
                foreach (XmlNode child in library)
                {
                    XmlElement visualScene = (XmlElement)child;

                    //next child of level two
                    //contains
                    //element = node or camera or light
                    foreach (XmlNode sceneNode in visualScene)
                    {
                        //id has '_0xx' suffix, remove it. '_0x' naming means level
                        if (Regex.IsMatch(sceneNode.Attributes["id"].Value, mdlMatch, RegexOptions.IgnoreCase))
                        {
                            Debug.Log("  (match for '{0}' found) " + mdlMatch);
                            // Drops only the suffix: "Cube_001" gives "Cube", "Big_Cube_001"
                            // gives "Big_Cube".
                            extractedName = Regex.Replace(sceneNode.Attributes["id"].Value, mdlMatch, "");
                        }
                        else
                        {
                            Debug.Log("  (doesnt match for " + extractedName + " found) " + mdlMatch);
                            // Ids without a three-digit suffix are kept whole, e.g. "Camera".
                            extractedName = sceneNode.Attributes["id"].Value;
                        }
                        //create a new mesh with inital node id
                        mesh = new CMesh();
                        // Every level-two node becomes a CMesh whatever its type; without a
                        // transform matrix its matrix stays the all-zero default, not identity.
                        mesh.name = extractedName;

                        //match node type
                        foreach (XmlNode nodeElement in sceneNode)
                        {



                            //get the related matriy
                            if (nodeElement.Name == "matrix" && nodeElement.Attributes["sid"].Value == "transform")
                            {
                                char[] chars = new char[] { ' ' };
                                // Values must be separated by single spaces; a double space or
                                // line break yields an empty or merged entry that float.Parse
                                // rejects.
                                var matrixValues = nodeElement.InnerText.Split(chars);

                                // Read with the invariant culture, so "0.5" reads as written
                                // whatever the machine's decimal separator.
                                var matrix = new Matrix4x4();

                                // Values fill row by row, so entries 3, 7 and 11 land in m03, m13
                                // and m23, Unity's translation: "1 0 0 5 0 1 0 0 0 0 1 0 0 0 0 1"
                                // moves x by 5. Fewer than sixteen values throws.
                                matrix.m00 = float.Parse(matrixValues[0], CultureInfo.InvariantCulture);
                                matrix.m01 = float.Parse(matrixValues[1], CultureInfo.InvariantCulture);
                                matrix.m02 = float.Parse(matrixValues[2], CultureInfo.InvariantCulture);
                                matrix.m03 = float.Parse(matrixValues[3], CultureInfo.InvariantCulture);

                                matrix.m10 = float.Parse(matrixValues[4], CultureInfo.InvariantCulture);
                                matrix.m11 = float.Parse(matrixValues[5], CultureInfo.InvariantCulture);
                                matrix.m12 = float.Parse(matrixValues[6], CultureInfo.InvariantCulture);
                                matrix.m13 = float.Parse(matrixValues[7], CultureInfo.InvariantCulture);

                                matrix.m20 = float.Parse(matrixValues[8], CultureInfo.InvariantCulture);
                                matrix.m21 = float.Parse(matrixValues[9], CultureInfo.InvariantCulture);
                                matrix.m22 = float.Parse(matrixValues[10], CultureInfo.InvariantCulture);
                                matrix.m23 = float.Parse(matrixValues[11], CultureInfo.InvariantCulture);

                                matrix.m30 = float.Parse(matrixValues[12], CultureInfo.InvariantCulture);
                                matrix.m31 = float.Parse(matrixValues[13], CultureInfo.InvariantCulture);
                                matrix.m32 = float.Parse(matrixValues[14], CultureInfo.InvariantCulture);
                                matrix.m33 = float.Parse(matrixValues[15], CultureInfo.InvariantCulture);

                                mesh.matrix = matrix;

                            }

                        }
                        //add mesh to mesh container
                        meshlist.Add(mesh);

                    }

                }
            }
        }

        //Getter and Setters
        public List<CMesh> getLevelObjectList() { return meshlist; }
        public List<CCamera> getLevelCamerastList() { return camerasList; }
        public List<CLight> getLevelLightsList() { return lightsList; }
    }
    }
