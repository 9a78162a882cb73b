/*
 * Declares an empty StringID class with no members.
 */
using UnityEngine;

public class StringID {

};
