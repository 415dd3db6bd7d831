/*
 * Gives a MonoBehaviour subclass T one shared instance, reached through the static Instance
 * property. The first read looks for an existing T in the loaded scenes. If none is found, it
 * creates a new GameObject carrying T and marks it to survive scene loads. Once OnApplicationQuit
 * has run, Instance returns null, so callers during shutdown must handle null. OnDestroy clears
 * the cached reference, so the next read searches or creates again.
 */
using UnityEngine;

/// <summary>
/// MonoBehaviourを継承したSingletonオブジェクトを作る際に継承します。
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour
    where T : MonoBehaviour
{
    /// <summary>
    /// アプリケーション終了フラグ
    /// </summary>
    private static bool applicationIsQuitting = false;

    /// <summary>
    /// マルチスレッド対策用ロックオブジェクト
    /// </summary>
    private static object syncObj = new object();


    /// <summary>
    /// Protectedコンストラクタ
    /// </summary>
    protected SingletonMonoBehaviour()
    {
    }

    /// <summary>
    /// インスタンス実態 volatileを指定してマルチスレッド変更に対応
    /// </summary>
    private static volatile T instance;

    /// <summary>
    /// インスタンス取得プロパティ
    /// </summary>
    public static T Instance
    {
        // The cached reference is reused once set, and a scene search only happens while it is
        // null. When more than one T exists, the one FindObjectOfType returned is cached and
        // returned without creating anything.
        get
        {
            // アプリケーションが終了しているときはnullを返す
            if (applicationIsQuitting)
                return null;
            
            // インスタンスがnullだったらシーンから取得
            if (instance == null)
            {
                // シーンのインスタンスを取得する
                instance = FindObjectOfType<T>();

                // インスタンスが複数あったら取得したものをそのまま返す
                if (FindObjectsOfType<T>().Length > 1)
                    return instance;

                // シーンから取得できなかったら作成
                if (instance == null)
                {
                    // マルチスレッド対策にてロックを行う
                    lock (syncObj)
                    {
                        // The object is named after the type, so a T of score gives "score
                        // (singleton)".
                        GameObject singleton = new GameObject();
                        singleton.name = typeof(T) + " (singleton)";
                        instance = singleton.AddComponent<T>();

                        // シーン遷移で破棄されないようにする
                        DontDestroyOnLoad(singleton);
                    }
                }
            }

            return instance;
        }
        private set
        {
            instance = value;
        }
    }

    /// <summary>
    /// アプリケーション終了時処理
    /// </summary>
    private void OnApplicationQuit()
    {
        // Static, so it is shared by all instances of this closed generic type and is never reset;
        // from here on Instance returns null.
        applicationIsQuitting = true;
    }

    /// <summary>
    /// オブジェクト破棄時処理
    /// </summary>
    private void OnDestroy()
    {
        // Goes through the private setter, which only clears the cached field; it does not check
        // whether this object is the cached one.
        Instance = null;
    }
}
