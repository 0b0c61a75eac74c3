/*
 * Asset of all thandas; SwipeGesture indexes _ThandaArray by selectedThanda, so it must stay in
 * range.
 */
using System.Xml.Serialization;
using UnityEngine;


[XmlRoot("Thandas")]
[CreateAssetMenu(fileName = "Data", menuName = "Items/Thanda", order = 1)]
public class Thandas : ScriptableObject
{
    [XmlElement("_ThandaArray")]
    public ThandaData[] _ThandaArray;

    [XmlElement("selectedThanda")]
    public int selectedThanda;
}
