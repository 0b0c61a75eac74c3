/*
 * One thanda's settings, serialized as XML elements under the given tag names; _Thanda and
 * _ThandaName are XmlIgnore, so XML never carries them. Range only bounds Inspector sliders.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

[Serializable]
[XmlRoot("ThandaData")]
public class ThandaData
{
    [XmlElement("_Power")]
    [Range(0.1f, 3f)]
    public float _Power;
    [XmlElement("_Strength")]
    [Range(0.1f, 3f)]
    public float _Strength;
    [XmlElement("_Connect")]
    [Range(0.1f, 1f)]
    public float _Connect;
    [XmlIgnore]
    public Sprite _Thanda;
    [XmlElement("coins")]
    public int coins;
    [XmlElement("isLocked")]
    public bool isLocked;
    [XmlElement("Level")]
    public int Level;
    [XmlElement("id")]
    public int id;
    [XmlIgnore]
    public string _ThandaName;


}
