using UnityEngine;
using UnityEngine.UI;

public class ThandaTabUpdate : ThandaTab
{
    public Text _ThandaName;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// The thandas argument is not used here.
    /// </summary>
    public void ShowTab(ThandaData thandaData, Thandas thandas)
    {
        SetThandaData(thandaData);
        _ThandaName.text = thandaData._ThandaName;
    }
}
