/*
 * Reads spawn layouts from an XML text asset. ReadXmlData finds the child of the root named "Path"
 * plus the pattern number, e.g. "Path3", and passes each Element under it to the LevelManager on
 * the given object, in document order. Each Element supplies a name, a position and a rotation,
 * and other child nodes are skipped.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;
using UnityEngine.UI;

public class XMLEditor : MonoBehaviour {

	public TextAsset textXML;

	public void ReadXmlData(GameObject goPatternManager,int iPatternNo)
    {
        XmlDocument xmlData = new XmlDocument();

        // The whole asset is parsed again on every call.
        xmlData.LoadXml(textXML.text);

        // The document's first node must be the element that holds the Path nodes.
        XmlNode rootNode = xmlData.FirstChild;


        foreach (XmlNode node in rootNode.ChildNodes)
        {
            // Every root child with a matching name is read, so duplicate Path nodes load twice.
            if (node .Name== "Path"+iPatternNo)
            {
                XmlNode _node=node;
                    // The first child is handled here and later ones by the sibling walk below; a
                    // Path with no children makes this line throw.
                    if (_node.FirstChild.Name == "Element")
                    {
                       XmlAttributeCollection _attributecollection= GetAttributes(_node.FirstChild);
                       string _sname = _attributecollection.GetNamedItem("Name").Value;
                        // InvariantCulture makes "1.5" parse the same under any device locale; a
                        // missing attribute makes GetNamedItem return null, and the read then
                        // throws.
                        Vector3 _Position = new Vector3(float.Parse(_attributecollection.GetNamedItem("x").Value, CultureInfo.InvariantCulture),
                            float.Parse(_attributecollection.GetNamedItem("y").Value, CultureInfo.InvariantCulture),
                            float.Parse(_attributecollection.GetNamedItem("z").Value, CultureInfo.InvariantCulture));
                        Vector3 _Rotation = new Vector3(float.Parse(_attributecollection.GetNamedItem("Xrot").Value, CultureInfo.InvariantCulture),
                            float.Parse(_attributecollection.GetNamedItem("Yrot").Value, CultureInfo.InvariantCulture),
                            float.Parse(_attributecollection.GetNamedItem("Zrot").Value, CultureInfo.InvariantCulture));
                        _node = _node.FirstChild;
                        // The LevelManager component is looked up again for every element.
                        goPatternManager.GetComponent<LevelManager>().LoadValues(_sname,_Position,_Rotation);
                    }
                    while (_node.NextSibling!=null)
                    {
                      
                        if (_node.NextSibling.Name == "Element")
                        {
                            XmlAttributeCollection _attributecollection = GetAttributes(_node.NextSibling);
                            string _sname = _attributecollection.GetNamedItem("Name").Value;
                            Vector3 _Position = new Vector3(float.Parse(_attributecollection.GetNamedItem("x").Value, CultureInfo.InvariantCulture),
                                float.Parse(_attributecollection.GetNamedItem("y").Value, CultureInfo.InvariantCulture),
                                float.Parse(_attributecollection.GetNamedItem("z").Value, CultureInfo.InvariantCulture));
                            Vector3 _Rotation = new Vector3(float.Parse(_attributecollection.GetNamedItem("Xrot").Value, CultureInfo.InvariantCulture),
                                float.Parse(_attributecollection.GetNamedItem("Yrot").Value, CultureInfo.InvariantCulture),
                                float.Parse(_attributecollection.GetNamedItem("Zrot").Value, CultureInfo.InvariantCulture));
                            _node = _node.NextSibling;
                            goPatternManager.GetComponent<LevelManager>().LoadValues(_sname,_Position,_Rotation);
                        }
                        else
                        {
                            // Non-Element siblings such as comments are stepped over without
                            // loading anything.
                            _node = _node.NextSibling;
                        }
                    }

                
            }
        }
    }
    private XmlAttributeCollection GetAttributes(XmlNode node)
    {
        return node.Attributes;
    }
}
