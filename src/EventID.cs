/// <summary>
/// Keys of the EventDispatcher. The comment after each value is its payload.
/// </summary>
public enum EventID
{
    OnChangeGold,                           // none
    OnChangeAnimationWhenNotEnought,        // none
    OnNoteMoneyWatchVideo,                  // MapsInfoScriptObjectAble
    OnFreeTrial,                            // bool
    OnBtnSelectMapInfo,                     // MapsInfoScriptObjectAble
    OnBtnUnlockClick,                       // MapsInfoScriptObjectAble
    OnOutlineSelectMap,                     // MapsInfoScriptObjectAble
    OnGetInfoCar,                           // CarsInfoObjectsAble
    OnGetInfoCarforSpecialSkill,            // CarsInfoObjectsAble
    OnGetInfoSkin,                          // PlayerSkinsObjectsAble
    OnChangeSkins,                          // PlayerSkinsObjectsAble
    OnGetDirecArrow,                        // Vector3
    OnCarCollisionWall,                     // none
    OnGetDameWhenPlayerCollisionWallChair,  // float
    OnOutCar,                               // none
    OnPlayerClickNitroNotTank,              // none
    OnPostScore,                            // int, or none for one point
    OnNoteRoadMap,                          // RoadType or none
    OnSkipPreviewEvent,                     // none
    OnActiveEffectAchievement               // none
}
