using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base for UI panels; subclasses override Init, SetText and SetButton, which do nothing here.
/// </summary>
public class BaseUI : MonoBehaviour
{

    public BaseUI()
    {

    }

    /// <summary>
    /// OnTrigger 되기 전 미리 Init 할 것을 설정하는 곳 ex. Button 등록
    /// </summary>
    public virtual void Init()
    {

    }

    /// <summary>
    /// 데이터를 텍스트로 설정
    /// </summary>
    public virtual void SetText()
    {

    }

    /// <summary>
    /// 버튼 이벤트
    /// </summary>
    public virtual void SetButton()
    {

    }

}
