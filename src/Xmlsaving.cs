/*
 * Saves the position and Euler angles of every direct child of _goPath into an XML file in the
 * data folder when the on-screen Save button is pressed. A file is written only if it already
 * exists. Each save adds a new "Path" block at the top of the root element and keeps the older
 * blocks.
 */
using System.Xml;
using System.IO;
using System.Globalization;
using UnityEngine;
public class Xmlsaving : MonoBehaviour
{
    public GameObject _goPath;
    public bool SaveLevel;

    // Use this for initialization
    void Start()
    {
        SaveLevel = false;
    }
    public void WriteXMLFile()
    {
        // Application.dataPath points to different folders on different platforms, so the file
        // location depends on the build.
        string filePath = Application.dataPath + "/xmlsave.xml";
        XmlDocument Doc = new XmlDocument();
        // With no resolver, external references in the loaded file are not fetched.
        Doc.XmlResolver = null;

        // If the file does not exist, nothing is created and the method returns without writing.
        if (File.Exists(filePath))
        {
            Doc.Load(filePath);

            XmlElement pathNode = Doc.CreateElement("Path");
            // Prepending places the newest path first, before any paths saved earlier.
            Doc.DocumentElement.PrependChild(pathNode);
            

           // Iterating the Transform visits only direct children, in hierarchy order; nested
           // children are not saved.
           foreach(Transform trChild in _goPath.transform)
            {
                XmlElement element = Doc.CreateElement("Element");
                pathNode.AppendChild(element);
                element.SetAttribute("Name", trChild.name);
                Vector3 pos = trChild.position;
                Vector3 rot = trChild.eulerAngles;
                // Floats are written with a dot whatever the device locale, as the level reader
                // expects.
                element.SetAttribute("x", pos.x.ToString(CultureInfo.InvariantCulture));
                element.SetAttribute("Xrot", rot.x.ToString(CultureInfo.InvariantCulture));
                element.SetAttribute("y", pos.y.ToString(CultureInfo.InvariantCulture));
                element.SetAttribute("Yrot", rot.y.ToString(CultureInfo.InvariantCulture));
                element.SetAttribute("z", pos.z.ToString(CultureInfo.InvariantCulture));
                element.SetAttribute("Zrot", rot.z.ToString(CultureInfo.InvariantCulture));
            }
          
          
            Doc.Save(filePath);
        }
    }
    void OnGUI()
    {
        // The Save button is drawn each OnGUI pass, and a click writes one new Path block to the
        // file.
        if (GUI.Button(new Rect(Screen.height / 2, Screen.width / 2, 100, 50), "Save"))
        {
            WriteXMLFile();
        }
    }
}
