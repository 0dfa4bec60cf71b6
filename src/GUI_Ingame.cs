/*
 * Holds the in-game GUI's objects: Init looks each one up once, and after that the buttons,
 * purchase dialog and tutorial hint are only shown or hidden. Game_Manager.Start calls Init before
 * it hides panel_details, which matters because Find sees only active objects.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The in-game GUI: the ability buttons, the details panel's robot icons, the purchase dialog and
/// the tutorial hints. Init finds its objects by name.
/// </summary>
public class GUI_Ingame : MonoBehaviour
{
    public List<GameObject> robot_icon_list = new List<GameObject>();
    public GameObject anchor_ability_button_container;
    public GameObject anchor_top;
    public GameObject panel_purchase;
    public GameObject text_purchase;
    public GameObject text_tutorial;

    public void Init()
    {
        // Each lookup gives null if its object is inactive or missing. A second Init would no
        // longer find the hidden purchase panel and tutorial text, and would add the icons again.
        anchor_ability_button_container = GameObject.Find("anchor_ability_button_container");
        anchor_top = GameObject.Find("anchor_top");
        panel_purchase = GameObject.Find("panel_purchase");
        text_purchase = GameObject.Find("panel_purchase/text_purchase");
        text_tutorial = GameObject.Find("text_tutorial");

        foreach (Transform child in GameObject.Find("panel_details").transform)
        {
            if (child.name.StartsWith("icon_"))
            {
                robot_icon_list.Add(child.gameObject);
            }
        }

        panel_purchase.SetActive(false);
        text_tutorial.SetActive(false);
    }

    public void Hide_Ability_Buttons()
    {
        anchor_ability_button_container.SetActive(false);
    }

    public void Show_Ability_Buttons()
    {
        anchor_ability_button_container.SetActive(true);
    }

    /// <summary>
    /// Offers the pack; the game stays paused until the dialog closes.
    /// </summary>
    public void Open_Purchase_Dialog(string pack)
    {
        text_purchase.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text(pack);
        panel_purchase.SetActive(true);
    }

    public void Close_Purchase_Dialog()
    {
        panel_purchase.SetActive(false);
        // Undoes Pause_Animations, which sets the time scale to 0 and so stops game time.
        Time.timeScale = 1.0f;
    }

    public void Tutorial_Trigger(string trigger, string param)
    {
        if (Game_Manager.Get_Instance().level.has_tutorial)
        {
            // An id with no translation row is shown as the raw id.
            text_tutorial.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("tutorial_" + trigger);
            text_tutorial.SetActive(true);
        }
    }
}
