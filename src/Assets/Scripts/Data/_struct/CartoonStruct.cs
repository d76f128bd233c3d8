/*
 * Serializable classes that shape cartoon data. An AllCartoon holds named cartoons, and each
 * cartoon is a list of pages with speaker, sprite names, side flag and dialog.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class AllCartoon
{
    public List<CartoonData> cartoonList;
}

[System.Serializable]
public class CartoonData
{
    public string cartoonName;
    public List<Page> pageList;
}

[System.Serializable]
public class Page
{
    public string characterName;

    public string spriteCharacter;
    public bool isLeft;

    public string spriteBG;

    public string dialog;
}
