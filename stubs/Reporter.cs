// Stand-in for the Unity log viewer plug-in (Reporter): it draws nothing here.
using UnityEngine;

public class Reporter : MonoBehaviour
{
    public int draws;
    public void OnGUIDraw() { draws++; }
}
