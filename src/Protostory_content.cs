/*
 * Declares Protostory_content, a record of eight integer fields for story content rows.
 */
using UnityEngine;


public class Protostory_content
{
	public int id;
	public int content_id;
	public int rolename_id;
	public int leftpicture_id;
	public int rightpicture_id;
	public int dark;
	public int camera_shake;
	public int speed;
}
