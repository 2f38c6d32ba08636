using DG.Tweening;
using TMPro;
using UnityEngine;


#if UNITY_EDITOR
using UnityEditor;

namespace IFSCL.RealWorld
{
    [CustomEditor(typeof(DiaryWritingSequence))]//you can only edit classes of type DiaryWritingSequence
    public class DiaryWritingSequenceEditor : UnityEditor.Editor
    {
        public SerializedProperty
            content_Prop,
            is3D_Prop,
            diaryFile_Prop,
            currentParagraph_Prop,
            contentTXT_Prop,
            clickToContinueTXT_Prop,
            diaryOfTXT_Prop,
            dateTXT_Prop,
            clickToContinue_Prop;

        private TextMeshProUGUI contentTMP { get { return contentTXT_Prop.objectReferenceValue as TextMeshProUGUI; } }
        private TextMeshProUGUI clickToContinueTMP { get { return clickToContinueTXT_Prop.objectReferenceValue as TextMeshProUGUI; } }
        private TextMeshProUGUI diaryOfTMP { get { return diaryOfTXT_Prop.objectReferenceValue as TextMeshProUGUI; } }
        private TextMeshProUGUI dateTMP { get { return dateTXT_Prop.objectReferenceValue as TextMeshProUGUI; } }
        private GameObject clickToContinueGO { get { return clickToContinue_Prop.objectReferenceValue as GameObject; } }

        void OnEnable()
        {
            content_Prop = serializedObject.FindProperty("content");
            is3D_Prop = serializedObject.FindProperty("is3D");
            diaryFile_Prop = serializedObject.FindProperty("diaryFile");
            currentParagraph_Prop = serializedObject.FindProperty("currentParagraphID");
            contentTXT_Prop = serializedObject.FindProperty("contentTXT");
            clickToContinueTXT_Prop = serializedObject.FindProperty("clickToContinueTXT");
            diaryOfTXT_Prop = serializedObject.FindProperty("diaryOfTXT");
            dateTXT_Prop = serializedObject.FindProperty("dateTXT");
            clickToContinue_Prop = serializedObject.FindProperty("clickToContinue");
        }

        public override void OnInspectorGUI()
        {
            DiaryWritingSequence diaryWriterScript = (DiaryWritingSequence)target;
            serializedObject.Update();
            Undo.RecordObject(diaryWriterScript, "Edit Diary Writing Sequence");

            EditorGUILayout.BeginVertical();


            if (contentTMP == null)
            {
                if (GUILayout.Button("!!! TEXT CONTENT NOT VERIFIED !!!", GUILayout.Height(50)))
                {
                    diaryWriterScript.GetComponent<DiaryWritingSequence>().contentTXT = diaryWriterScript.transform.Find("Canvas").Find("ContentText").GetComponent<TextMeshProUGUI>();
                }
            }
            else
            {
                EditorGUILayout.PropertyField(contentTXT_Prop);
                if (!diaryWriterScript.is3D)
                {
                    diaryWriterScript.typingSource = EditorGUILayout.ObjectField(diaryWriterScript.typingSource, typeof(AudioSource), true) as AudioSource;
                    diaryWriterScript.diaryTypingSfx_A = EditorGUILayout.ObjectField(diaryWriterScript.diaryTypingSfx_A, typeof(AudioClip), true) as AudioClip;
                    diaryWriterScript.diaryTypingSfx_B = EditorGUILayout.ObjectField(diaryWriterScript.diaryTypingSfx_B, typeof(AudioClip), true) as AudioClip;
                }

                int totalParagraph = diaryWriterScript.diaryFile != null ? diaryWriterScript.diaryFile.totalParagraph : 0;
                if (GUILayout.Button("Show paragraph " + diaryWriterScript.currentParagraphID + " / " + totalParagraph, GUILayout.Height(14)))
                {
                    diaryWriterScript.OnNewParagraph(diaryWriterScript.currentParagraphID, 0f);
                }

                if (Application.isPlaying)
                {
                    if (GUILayout.Button("Next Paragraph", GUILayout.Height(14)))
                    {
                        diaryWriterScript.isWriting = false;
                        diaryWriterScript.OnNewParagraph(diaryWriterScript.currentParagraphID, 0f);
                    }
                }

                if (GUILayout.Button("Show whole Text", GUILayout.Height(14)))
                {
                    diaryWriterScript.typingSource.Stop();
                    diaryWriterScript.contentTXT.DOKill();
                    diaryWriterScript.contentTXT.maxVisibleCharacters = diaryWriterScript.contentTXT.text.ToCharArray().Length;
                    diaryWriterScript.clickToContinue.SetActive(true);
                    diaryWriterScript.waitNextInput = true;
                    diaryWriterScript.isWriting = false;
                }
            }

            if (diaryOfTMP == null)
            {
                if (GUILayout.Button("!!! TXT 'DIARY OF' NOT VERIFIED !!!", GUILayout.Height(30)))
                {
                    diaryWriterScript.GetComponent<DiaryWritingSequence>().diaryOfTXT = diaryWriterScript.transform.Find("Canvas").Find("WhoseOrSensei_IsIt").GetComponent<TextMeshProUGUI>();
                }
            }
            else EditorGUILayout.PropertyField(diaryOfTXT_Prop);

            if (dateTMP == null)
            {
                if (GUILayout.Button("!!! TXT 'DATE' NOT VERIFIED !!!", GUILayout.Height(30)))
                {
                    diaryWriterScript.GetComponent<DiaryWritingSequence>().dateTXT = diaryWriterScript.transform.Find("Canvas").Find("Date").GetComponent<TextMeshProUGUI>();
                }
            }
            else EditorGUILayout.PropertyField(dateTXT_Prop);

            if (clickToContinueTMP == null)
            {
                if (GUILayout.Button("!!! TXT 'CLICK TO CONTINUE' NOT VERIFIED !!!", GUILayout.Height(30)))
                {
                    diaryWriterScript.GetComponent<DiaryWritingSequence>().clickToContinueTXT = diaryWriterScript.transform.Find("Canvas").Find("ClickToContinueLabel").GetComponent<TextMeshProUGUI>();
                }
            }
            else EditorGUILayout.PropertyField(clickToContinueTXT_Prop);


            EditorGUILayout.EndVertical();

            serializedObject.ApplyModifiedProperties();
            if (GUI.changed)
                EditorUtility.SetDirty(diaryWriterScript);
        }
    }
}
#endif
