/*
 * Holds public references to UI images, a button, text and objects, with no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryButton: MonoBehaviour{

    public Image Y_Item_image;
    public Image Y_Raridade;
    public Image Y_Colecao;
    public Button Y_ButtonEvent;
    public Text DescontoText;

    public GameObject Desconto;
    public GameObject ButtonBuy;
}
