/*
 * Lists achievement ranks in ascending order, from Rookie to GrandMaster.
 */
using UnityEngine;

public enum eACHIEVEMENT
{
    Rookie,
    Beginner,
    Expert,
    Master,
    GrandMaster,
}
