/*
 * Enumerations shared with the external request handler: a build type, the kinds of request it
 * accepts, and an on/off state for background full-screen ads. Request kinds are sent through
 * ExternalInterfaceHandler.Instance.SendRequest, as SwipeGesture does with Show_Banner_Top_Ads.
 */
using UnityEngine;

public enum eEXTERNAL_Build_Type
{
    Free,
    Premium,
    Custom
}

/// <summary>
/// Members have no explicit values, so each is numbered from zero in declaration order and the #n
/// notes run one above the real value; inserting or reordering members shifts every later value.
/// </summary>
public enum eEXTERNAL_REQ_TYPE
{
    Initialize,                                        //#1
    InAppConsumable,                           //#2
    InAppNonConsumable,                    //#3
    Show_Banner_Top_Ads,                 //#4
    Show_Banner_Bottom_Ads,            //#5
    Show_FullScreen_Ads,                   //#6 
    Hide_Banner_Ads,                        //#7
    Show_Video_Ads,                         //#8
    Send_Score,                                  //#9
    Send_Achievement,                     //#10
    Show_Score,                                //#11
    Show_Achievement,                    //#12
    RateApplication,                          //#13
    ShowPopup,                                 //#14
    LikeOnFacebook,                        //#15
    ShareOnFacebook,                       //#16
    ShareOnTwitter,                            //#17
    FollowOnTwitter,                           //#18
    ApplicationQuit,                            //#19
    ShareScreen,                                 //#20
    FirebaseAnalyticsScreen,             //#21
    FirebaseAnalyticsEvent,              //#22
    ShareScore,                                  //#23
    Change_Banner_Pos,                   //#24
}

public enum eEXTERNAL_BackGround_FullAds
{
    Activate,
    Deactivate
}
