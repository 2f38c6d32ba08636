namespace IFSCL.Programs {

    public class FVoiceDocPrefab : FContentPrefab {
        public TMPro.TextMeshProUGUI herbTXT;

        private void OnEnable() {
            // Runs on every enable, so the label re-reads MSG's current value each time.
            herbTXT.text = MSG.GetCharacter("herve");
        }
    }
}
