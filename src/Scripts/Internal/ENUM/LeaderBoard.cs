/*
 * Names leaderboards; it currently holds only the score board.
 */
using UnityEngine;

public enum eLeaderBoard {
    Score,
}
