using UnityEngine;
using System.Collections;
using System.IO;

public class ObbExtractor : MonoBehaviour {
    public bool IsGooglePlay;

	// Use this for initialization
	void Start () {
        // Only the Google Play build copies the dataset. Any other build loads scene 1 at once.
        if (IsGooglePlay)
        {
            StartCoroutine(ExtractObbDatasets());
        }
        else
        {
            Application.LoadLevel(1);
        }
	}

    IEnumerator ExtractObbDatasets()
    {
        // Scene 1 loads only after both files of the dataset have been tried.
        string[] filesInOBB = new string[]{"ARLetterWriting_AZNew.dat","ARLetterWriting_AZNew.xml"};
        
        foreach (string filename in filesInOBB)
        {
            // To access files within the Android .obb archive, use the full path
            // with classes like WWW, AudioClip, or Texture2D.
            string uri = Application.streamingAssetsPath + "/QCAR/" + filename;
            Debug.Log("uri " + uri);
            string outputFilePath =  Application.persistentDataPath + "/QCAR/" + filename;
            Debug.Log("outputFilePath " + outputFilePath);
            //create directory
            if (!Directory.Exists(Path.GetDirectoryName(outputFilePath)))
            {
                // File.WriteAllBytes does not create folders, so the QCAR directory must exist
                // first.
                Directory.CreateDirectory(Path.GetDirectoryName(outputFilePath));
            }
            // Networked streaming works even within OBB.  Use nonblocking WWW methods to avoid
            // performance stalls.
            WWW www = new WWW(uri);
            // Wait until the file is cached locally before saving.
            yield return www;
            // This runs only once the download has finished and overwrites any earlier copy. A file
            // that could not be read is not saved.
            if (string.IsNullOrEmpty(www.error))
                Save(www, outputFilePath);
            else
                Debug.Log("Failure!! - " + uri + ": " + www.error);
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForEndOfFrame();
        Application.LoadLevel(1);
    }
    private void Save(WWW www, string outputPath)
    {
        
        File.WriteAllBytes(outputPath, www.bytes);
        
        if (File.Exists(outputPath))
        {
            Debug.Log("File successfully saved at: " + outputPath);
        }
        else
        {
            Debug.Log("Failure!! - File does not exist at: " + outputPath);
        }
    }
}
