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
    /// Power and strength run up to 3, so they are divided by 3 to fill the bar's 0 to 1.
    /// </summary>
    public virtual void SetThandaData(ThandaData thandaData)
    {
        _Thanda.sprite = thandaData._Thanda;
        _PowerProgress.fillAmount = thandaData._Power / 3f;
        _StrengthProgress.fillAmount = thandaData._Strength / 3f;
    }
}
