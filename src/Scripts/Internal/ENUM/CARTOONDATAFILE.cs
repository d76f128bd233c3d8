using UnityEngine;

//CartoonMgr.cartoonDataFileArr 의 index (town = eCARTOON.townEnter, 마을 메뉴들이 쓰는 페이지 틀)
public enum eCARTOONDATAFILE {
    town = 16
}
