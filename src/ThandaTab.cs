using UnityEngine;
using UnityEngine.UI;

public class ThandaTab : MonoBehaviour
{
    public Image _PowerProgress;
    public Image _StrengthProgress;
    public Image _Thanda;

    void Start()
    {

    }

    /// <summary>
    /// Values above 1 fill the bar completely, since fillAmount runs from 0 to 1.
    /// </summary>
    public virtual void SetThandaData(ThandaData thandaData)
    {
        _Thanda.sprite = thandaData._Thanda;
        _PowerProgress.fillAmount = thandaData._Power;
        _StrengthProgress.fillAmount = thandaData._Strength;
    }
}
