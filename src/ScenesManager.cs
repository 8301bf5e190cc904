/*
 * Holds scene GameObjects keyed by name and keeps one active. Start registers and hides every
 * object in _sceneList, then opens s1. ChangeScene hides the current scene, shows BlackMask and
 * activates the named one. The Close and Open methods toggle the current scene without changing
 * which one it is.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScenesManager : MonoBehaviour
{
    [SerializeField]
    private GameObject _curScenes;
    public List<GameObject> _sceneList = new List<GameObject>();

    Dictionary<string, GameObject> sceneDic = new Dictionary<string, GameObject>();
    public static ScenesManager Instance;

    // Start is called before the first frame update
    void Start()
    {
        // Assigned in Start, so it is null to code that runs before this Start.
        Instance = this;
        foreach (GameObject scene in _sceneList)
        {
            // Dictionary.Add throws if two scenes share a name.
            sceneDic.Add(scene.name, scene);
            scene.SetActive(false);
        }

        ChangeScene("s1");

    }

    public void ReSetScenes()
    {
        // Empties only the list; sceneDic keeps every entry registered in Start, so ChangeScene
        // still finds them.
        _sceneList.Clear();
    }

    public void ChangeScene(string name)
    {
        if (name == "")
        {
            return;
        }

        if (_curScenes != null)
        {
            _curScenes.SetActive(false);
        }
        BlackMask.Instance.Show();
        GameObject target = sceneDic.GetValue(name);
        _curScenes = target;
        target.SetActive(true);
    }

    //关闭游戏界面场景
    public void CloseGameScene()
    {
        if (_curScenes != null)
        {
            _curScenes.SetActive(false);
        }
    }
    //开启游戏界面场景

    public void OpenGameScene()
    {
        BlackMask.Instance.Show();
        if (_curScenes != null)
        {
            _curScenes.SetActive(true);
        }
    }

    //回到系统界面
    public void ShowSystemButton()
    {

        AudioManager.Instance.GetPlayByName("click");
        UIManager.Instance.ShowPanelByName(UIManager.SystemPanelName);
        CloseGameScene();
        Debug.Log("home__________back!");
        AdmobInterface.instance.ShowInterstitialIE();
    }

    
}
