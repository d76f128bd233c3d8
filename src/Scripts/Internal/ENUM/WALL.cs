/*
 * Names the wall background variants, several of which come in numbered versions.
 */
using UnityEngine;

enum eWALL {
    basic,
    himalaya,
    desert1,
    desert2,
    grass,
    tree,
    ice1,
    ice2,
    moon,
    street1,
    street2,
    street3,
    street4
}
