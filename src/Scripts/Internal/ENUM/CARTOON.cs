/*
 * Names the cartoon data sets; TownCartoon casts the value to an index into CartoonMgr's file and
 * unlock arrays, so member order matters.
 */
using UnityEngine;

public enum eCARTOON
{
    alba,
    wealth,
    townEventTodayAcademy,
    townEventTodayLottery,
    townEventFortune,
    townEventBank,
    townEventPcCafe,
    townEventPark,
    townEventAirport,
    townEventSuperMarket,
    townEventCafe,
    townEventTheater,
    townEventHosptial,
    townEventMartialGym,
    townEventLibrary,
    townDonate,
    townEnter,
    townTodayAcademyExecute,
    townEventBankDeposit,
    townEventBankThief,

    intro,
}
