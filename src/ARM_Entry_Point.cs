/*
 * A clickable marker for a point where robots enter the level. Clicking it fills Game_Manager's
 * shared details panel: a title, one line per robot type heading here with a zero-padded count,
 * and a matching icon beside each line. The panel is then moved to the side of the screen opposite
 * the marker and shown. Hide and Show switch the whole object on or off.
 */
using UnityEngine;
using System.Collections.Generic;

public class ARM_Entry_Point : MonoBehaviour
{

    // really just used for detection of on screen touches
    public tk2dSprite telepad;
    public string id = string.Empty;
    /// <summary>
    /// Appended after the translated title, with a space, when not empty.
    /// </summary>
    public string entry_point_name = string.Empty;

    // Use this for initialization
    void Start()
    {
	
    }
	
    // Update is called once per frame
    void Update()
    {
	
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    // ------------------ MOUSE INPUT
    public void OnMouseUpAsButton()
    {
        Game_Manager level = Game_Manager.Get_Instance();
        if (level)
        {
            // Used only to decide which side of the screen the panel goes on.
            Vector3 screen_pos = level.Get_Screen_Coords(transform.position);

            level.text_details_title.GetComponent<tk2dTextMesh>().text = Translator.Instance.Get_Text("entry_point") + (entry_point_name.Length > 0 ? " " + entry_point_name : "");

            // get list of robots coming here
            List<Robot_Wave_Item> robots = level.level.Get_Robot_List_By_Entry_Point(this);

            foreach (GameObject gobj in level.GUI_ingame.robot_icon_list)
            {
                // Every icon is hidden first, so only the types listed below reappear.
                gobj.SetActive(false);

                
            }

            tk2dTextMesh details_desc = level.text_details_desc.GetComponent<tk2dTextMesh>();

            details_desc.text = string.Empty;
            float ypos = -130.0f;
            foreach(Robot_Wave_Item robot_item in robots)
            {
                string robot_string = string.Empty;
                // Pads counts below 10 to two digits: 7 becomes "07", while 12 stays "12".
                if (robot_item.count < 10)
                {
                    robot_string = "0";
                }

                robot_string += robot_item.count;
                details_desc.text += robot_string + " x          " + Translator.Instance.Get_Text(robot_item.robot_type) + "\n"; 

                foreach (GameObject gobj in level.GUI_ingame.robot_icon_list)
                {
                    // Icons are matched by object name "icon_" plus the robot type; a type with no
                    // such icon still gets its text line.
                    if (gobj.name == "icon_" + robot_item.robot_type)
                    {
                        gobj.SetActive(true);
                        gobj.transform.localPosition = new Vector3(155.0f, ypos, 0.0f);
                    }
                }
                // Each line moves the next icon 42 units down from -130: the second sits at -172,
                // the third at -214.
                ypos -= 42.0f; 
            }

            // Integer division before conversion: a width of 1025 gives 512.
            float screen_middle = Screen.width / 2;
            // A marker on the right half puts the panel at the left anchor, and the reverse.
            if (screen_pos.x > screen_middle)
            {
                level.panel_details.transform.position = level.anchor_details_left_up.transform.position;
            }
            else
            {
                level.panel_details.transform.position = level.anchor_details_right_up.transform.position;
            }
            level.panel_details.SetActive(true);
        }
    }
}
