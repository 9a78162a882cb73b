/*
 * Downloads Unity AssetBundles as coroutines in two independent groups: a common set of eleven
 * bundles fetched by CommonLoad, and a scene set of seven bundles that Load unloads and fetches
 * again on each call. Each group builds its URLs by joining a path prefix, set beforehand through
 * its setter, to entries of the shared nameArr, and fetches the bundles strictly one after another
 * through a single WWW field. While a download runs, the loop reports cumulative progress through
 * the delegate given to the constructor, tagged 0 for the common group and 1 for the scene group.
 * Each finished bundle is wrapped in a ResIndexers held in a public field, and the dispose methods
 * unload the wrappers they handle and null those fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AssetsLoader {

    /// <summary>
    /// Progress is the number of bundles already finished in the group plus the current download's
    /// 0–1 fraction, so the common group climbs from 0 toward 11 and the scene group from 0 toward
    /// 7; the int is an AssetIdenty value.
    /// </summary>
    public delegate void AssetloadProgress(float progress, int assetIdenty);

    /// <summary>
    /// Passed to the delegate as 0 for CommonLoad and 1 for Load so one callback can tell the two
    /// groups apart.
    /// </summary>
    private enum AssetIdenty {
        AssetCommond = 0,
        AssetScence = 1
    }

    private AssetloadProgress loadPorgress;

    /// <summary>
    /// Set to true only at the end of CommonLoad and never reset here; Load does not touch it.
    /// </summary>
    public bool IsLoadOver = false;

    public AssetsLoader(AssetloadProgress myDelegate) {
        loadPorgress = myDelegate;
    }

    #region Common Begin	
    #region 通用资源BEGIN //每次进入都做AB资源加载，过场景时不做卸载
    /// <summary>
    /// Count of common bundles finished so far, added to the running download's fraction to form
    /// the reported progress.
    /// </summary>
    private float commonResourcesDone = 0;//总已下载资源个数

    /// <summary>
    /// Holds the one in-flight common download; each step replaces it, and it is cleared after the
    /// last bundle.
    /// </summary>
    private WWW commonData = null;//下载的AssetBundle

    public ResIndexers commonShortSound = null;
    public ResIndexers commonBackGroundSound = null;
    public ResIndexers commonShader = null;
    public ResIndexers commonModel = null;
    public ResIndexers commonAnimator = null;
    public ResIndexers commonAnimatorOverride = null;
    public ResIndexers commonPrefab = null;
    public ResIndexers commonCameraPath = null;
    public ResIndexers commonImages = null;
    public ResIndexers commonShare = null;
    public ResIndexers commonMaterials = null;
    public ResIndexers commonFonts = null;

    public string message = string.Empty;

    private string commonResourcesPath;

    //每次启动程序从这里开始调用
    public IEnumerator CommonLoad(){
        //加载shares.u3d
        string tmpStr = commonResourcesPath + nameArr[0];
        // CommonLoad is a coroutine and does nothing until started, e.g. with StartCoroutine;
        // SetCommonResourcesPath must run first and the delegate must be non-null, since it is
        // invoked on every frame a download is pending. It fetches nameArr entries 0 to 10 in
        // order, so nameArr needs at least eleven names.
        commonResourcesDone = 0;
        message = "Share";

        commonData = new WWW(tmpStr);
        while (!commonData.isDone) {
            // Example: with 3 bundles done and the current one at 40%, the callback receives 3.4.
            float final = commonResourcesDone + commonData.progress;
            loadPorgress(final, (int)AssetIdenty.AssetCommond);
            // Yielding a plain value makes the coroutine resume on the next frame, so the loop
            // polls isDone once per frame.
            yield return commonData.progress;
        }
        // Only this first bundle waits one more frame after isDone before its bundle is read.
        yield return commonData.progress;
        commonResourcesDone ++;
        // Reading assetBundle after isDone gives the loaded bundle, which stays loaded until its
        // wrapper is disposed.
        commonShare = new ResIndexers(commonData.assetBundle);
        //加载images
        message = "Texture";
        tmpStr = commonResourcesPath + nameArr[1];
        commonData = new WWW(tmpStr);
        while (!commonData.isDone) {
            float final = commonResourcesDone + commonData.progress;
            loadPorgress(final, (int)AssetIdenty.AssetCommond);
            yield return commonData.progress;
        }
        commonResourcesDone ++;
        commonImages = new ResIndexers(commonData.assetBundle);
        //加载short_sounds
        message = "ShortSound";
        tmpStr = commonResourcesPath + nameArr[2];
        commonData = new WWW(tmpStr);
        while (!commonData.isDone) {
            float final = commonResourcesDone + commonData.progress;
            loadPorgress(final, (int)AssetIdenty.AssetCommond);
            yield return commonData.progress;
        }
        commonShortSound = new ResIndexers(commonData.assetBundle);
        commonResourcesDone ++;
        message = "BackGroundSound";
        tmpStr = commonResourcesPath + nameArr[3];
        commonData = new WWW(tmpStr);
        while (!commonData.isDone) {
            float final = commonResourcesDone + commonData.progress;
            loadPorgress(final, (int)AssetIdenty.AssetCommond);
            yield return commonData.progress;
        }
        commonBackGroundSound = new ResIndexers(commonData.assetBundle);
        commonResourcesDone ++;
        message = "shader";
        tmpStr = commonResourcesPath + nameArr[4];
        commonData = new WWW(tmpStr);
        while (!commonData.isDone) {
            float final = commonResourcesDone + commonData.progress;
            loadPorgress(final, (int)AssetIdenty.AssetCommond);
            yield return commonData.progress;
        }
        commonShader = new ResIndexers(commonData.assetBundle);
        commonResourcesDone ++;
        message = "Materials";
        tmpStr = commonResourcesPath + nameArr[5];
        commonData = new WWW(tmpStr);
        while (!commonData.isDone) {
            float final = commonResourcesDone + commonData.progress;
            loadPorgress(final, (int)AssetIdenty.AssetCommond);
            yield return commonData.progress;
        }
        commonMaterials = new ResIndexers(commonData.assetBundle);
        commonResourcesDone ++;
        message = "Model";
        tmpStr = commonResourcesPath + nameArr[6];
        commonData = new WWW(tmpStr);
        while (!commonData.isDone) {
            float final = commonResourcesDone + commonData.progress;
            loadPorgress(final, (int)AssetIdenty.AssetCommond);
            yield return commonData.progress;
        }
        commonModel = new ResIndexers(commonData.assetBundle);
        commonResourcesDone ++;
        message = "Animator";
        tmpStr = commonResourcesPath + nameArr[7];
        commonData = new WWW(tmpStr);
        while (!commonData.isDone) {
            float final = commonResourcesDone + commonData.progress;
            loadPorgress(final, (int)AssetIdenty.AssetCommond);
            yield return commonData.progress;
        }
        commonAnimator = new ResIndexers(commonData.assetBundle);
        commonResourcesDone ++;
        message = "AnimatorOverride";
        tmpStr = commonResourcesPath + nameArr[8];
        commonData = new WWW(tmpStr);
        while (!commonData.isDone) {
            float final = commonResourcesDone + commonData.progress;
            loadPorgress(final, (int)AssetIdenty.AssetCommond);
            yield return commonData.progress;
        }
        commonAnimatorOverride = new ResIndexers(commonData.assetBundle);
        commonResourcesDone ++;
        message = "commonPrefab";
        tmpStr = commonResourcesPath + nameArr[9];
        commonData = new WWW(tmpStr);
        while (!commonData.isDone) {
            float final = commonResourcesDone + commonData.progress;
            loadPorgress(final, (int)AssetIdenty.AssetCommond);
            yield return commonData.progress;
        }
        commonResourcesDone ++;
        commonPrefab = new ResIndexers(commonData.assetBundle);
        message = "CameraPath";
        tmpStr = commonResourcesPath + nameArr[10];
        commonData = new WWW(tmpStr);
        while (!commonData.isDone) {
            float final = commonResourcesDone + commonData.progress;
            loadPorgress(final, (int)AssetIdenty.AssetCommond);
            yield return commonData.progress;
        }
        commonResourcesDone ++;
        commonCameraPath = new ResIndexers(commonData.assetBundle);

        message = "Resources Load Over...";
        // Set only after all eleven wrappers are assigned, so callers polling it see every common
        // field filled.
        IsLoadOver = true;

        Debug.Log("**************************");
        Debug.Log("*          资源加载完成             *");
        Debug.Log("**************************");
        // Sends a completion action log through the global HTTP logger.
        Global.instance.HttpLog.ActLog(7);
        // Drops the last WWW reference; the bundles live on inside their ResIndexers wrappers.
        commonData = null;
    }
    //卸载
    public void commonDispose() {
        // commonDispose unloads each wrapper it handles through ResIndexers.Dispose and nulls the
        // field; the null checks make a repeat call, or a call before CommonLoad has assigned a
        // field, skip that field.
        if (commonPrefab != null) {
            commonPrefab.Dispose();
            commonPrefab = null;
        }
        if (commonModel != null) {
            commonModel.Dispose();
            commonModel = null;
        }
        if (commonMaterials != null) {
            commonMaterials.Dispose();
            commonMaterials = null;
        }
        if (commonFonts != null) {
            commonFonts.Dispose();
            commonFonts = null;
        }
        if(commonShader!=null){
            commonShader.Dispose();
            commonShader = null;
        }
        if (commonShortSound != null) {
            commonShortSound.Dispose();
            commonShortSound = null;
        }
        if (commonImages != null) {
            commonImages.Dispose();
            commonImages = null;
        }
    }
    //Title加载进度
    public float commonLoadingProgress {
        get { 
            float final = 1;
            return final;
        }
    }

    /// <summary>
    /// Bundle file names shared by both groups: CommonLoad reads indexes 0–10 and Load reads 0–6,
    /// so both groups use the same names under different path prefixes.
    /// </summary>
    public string[] nameArr = Util.GetBundleNames();
    /// <summary>
    /// Must be called before CommonLoad; the URL is plain concatenation of the app file path, this
    /// string and a bundle name, so any separator has to be part of tmpStr or of the names.
    /// </summary>
    public void SetCommonResourcesPath(string tmpStr) {
        commonResourcesPath = GloableClass.GetAppFilePath() + tmpStr;
    }

    #endregion
    #endregion

    #region Scene Begin
    #region 场景资源BEGIN //每次进入都做AB资源加载，过场景时要先做特效unload，并且置空
    /// <summary>
    /// Count of scene bundles finished; drives both the delegate's progress and LoadingProgress.
    /// </summary>
    private float AllResourcesDone = 0;//总已下载资源个数

    /// <summary>
    /// Holds the in-flight scene download, replaced per bundle and cleared when Load finishes.
    /// </summary>
    private WWW data = null;//下载的AssetBundle

    public ResIndexers sound = null;
    public ResIndexers prefab = null;

    public ResIndexers images = null;
    public ResIndexers Materials = null;
    public ResIndexers Fonts = null;
    public ResIndexers Shader = null;
    public ResIndexers Model = null;

    public string ResourcesPath;

    public IEnumerator Load() {
        //先释放旧的，再创建新的
        if (images != null) {
            // Load is a coroutine that first unloads the scene bundles still held, since Unity
            // will not load a bundle whose contents are already loaded, then fetches nameArr 0–6
            // from ResourcesPath in order and reports progress tagged 1.
            images.Dispose();
        }
        if (Fonts != null) {
            Fonts.Dispose();
        }
        if (Shader != null) {
            Shader.Dispose();
        }
        if (Materials != null) {
            Materials.Dispose();
        }
        if (Model != null) {
            Model.Dispose();
        }
        if (sound != null) {
            sound.Dispose();
        }
        if (prefab != null) {
            prefab.Dispose();
        }

        //加载images.u3d
        string tmpStr = ResourcesPath + nameArr[0];
        // Restarts the scene count at 0, so each Load call reports from 0 toward 7 and
        // LoadingProgress reflects only the current call.
        AllResourcesDone = 0;
        data = new WWW(tmpStr);
        while (!data.isDone) {
            // Example: with images and fonts done and sounds half downloaded, the callback
            // receives 2.5.
            float final = AllResourcesDone + data.progress;
            loadPorgress(final, (int)AssetIdenty.AssetScence);
            yield return data.progress;
        }
        AllResourcesDone++;
        images = new ResIndexers(data.assetBundle);
        //加载fonts.u3d
        tmpStr = ResourcesPath + nameArr[1];
        data = new WWW(tmpStr);
        while (!data.isDone) {
            float final = AllResourcesDone + data.progress;
            loadPorgress(final, (int)AssetIdenty.AssetScence);
            yield return data.progress;
        }
        
        AllResourcesDone++;
        Fonts = new ResIndexers(data.assetBundle);
        //加载sounds.u3d
        tmpStr = ResourcesPath + nameArr[2];
        data = new WWW(tmpStr);
        while (!data.isDone) {
            float final = AllResourcesDone + data.progress;
            loadPorgress(final, (int)AssetIdenty.AssetScence);
            yield return data.progress;
        }
        AllResourcesDone++;
        sound = new ResIndexers(data.assetBundle);
        //加载shader.u3d
        tmpStr = ResourcesPath + nameArr[3];
        data = new WWW(tmpStr);
        while (!data.isDone) {
            float final = AllResourcesDone + data.progress;
            loadPorgress(final, (int)AssetIdenty.AssetScence);
            yield return data.progress;
        }
        AllResourcesDone++;
        Shader = new ResIndexers(data.assetBundle);
        //加载Materials.u3d
        tmpStr = ResourcesPath + nameArr[4];
        data = new WWW(tmpStr);
        while (!data.isDone) {
            float final = AllResourcesDone + data.progress;
            loadPorgress(final, (int)AssetIdenty.AssetScence);
            yield return data.progress;
        }

        AllResourcesDone++;

        Materials = new ResIndexers(data.assetBundle);
        //加载Models.u3d
        tmpStr = ResourcesPath + nameArr[5];
        data = new WWW(tmpStr);
        while (!data.isDone) {
            float final = AllResourcesDone + data.progress;
            loadPorgress(final, (int)AssetIdenty.AssetScence);
            yield return data.progress;
        }
        AllResourcesDone++;
        Model = new ResIndexers(data.assetBundle);
        //加载prefabs.u3d
        tmpStr = ResourcesPath + nameArr[6];
        data = new WWW(tmpStr);
        while (!data.isDone) {
            float final = AllResourcesDone + data.progress;
            loadPorgress(final, (int)AssetIdenty.AssetScence);
            yield return data.progress;
        }
        AllResourcesDone++;
        prefab = new ResIndexers(data.assetBundle);

        Debug.Log("ResourcesPath ==加载完毕 ");
        // Releases the last WWW; the new bundles stay loaded through their wrappers.
        data = null;
    }
    //卸载
    public void Dispose() {
        // Unloads all seven scene wrappers and nulls every field, so a later Load skips its own
        // unloading step and reads of the fields see null.
        if (prefab != null) prefab.Dispose();
        prefab = null;
        if (images != null) images.Dispose();
        images = null;
        if (Materials != null) Materials.Dispose();
        Materials = null;
        if (Fonts != null) Fonts.Dispose();
        Fonts = null;
        if (Shader != null) Shader.Dispose();
        Shader = null;
        if (sound != null) sound.Dispose();
        sound = null;
        if (Model != null) Model.Dispose();
        Model = null;
    }
    //Title加载进度
    public float LoadingProgress {
        // The float count is divided by 6; for example 3 finished bundles give 0.5.
        get { return AllResourcesDone/6; }
    }

    public void SetResourcePath(string tmpStr) {
        // Must be called before Load; builds the scene prefix the same way SetCommonResourcesPath
        // builds the common one.
        ResourcesPath = GloableClass.GetAppFilePath() + tmpStr;
    }
    #endregion
    #endregion
}
