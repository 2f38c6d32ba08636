/*
 * Static helpers for per-frame smoothing, angle interpolation, clamping, distances and 2D
 * rotation, most of them updating a value passed by ref. The time-scaled variants multiply by
 * Time.deltaTime, so they are meant to be called once per frame. The fast sine/cosine functions
 * read a 360-entry table that only Awake on an H_math instance fills, so one instance must have
 * awakened before they return real values.
 */
using UnityEngine;

public class H_math : MonoBehaviour {
   private static float[] sincostable = new float[360];

   public static float PI2 = Mathf.PI * 2f;

   public static float PI = Mathf.PI;

   public static void AngularFlow_RAD(ref float who, float to, int mul, int div) {
      while(to < PI2) to += PI2;
      while(who > PI2) who -= PI2;
      while(to - who > PI) who += PI2;
      Flow(ref who, to, mul, div); 
   }

   /// <summary>
   /// Moves who toward to by StepAutoTF units per second and snaps to to rather than overshoot,
   /// e.g. who=0, to=1, step=2, deltaTime=0.1 gives 0.2.
   /// </summary>
   public static void Fade(ref float who, float to, float StepAutoTF) {
      if(who < to) { who += StepAutoTF * Time.deltaTime; if( who > to ) { who = to; return; }}
      else if(who > to) { who -= StepAutoTF * Time.deltaTime; if( who < to ) { who = to; return; }} 
   }

   public static float FindDistance2D(Vector2 p1, Vector2 p2){
      return(Vector2.Distance(p1,p2));
   }

   public static float FindDistance3D(Vector3 p1, Vector3 p2){
      return(Vector3.Distance(p1,p2));
   }

   /// <summary>
   /// Turns who toward to by a fixed angular speed along the shorter way round the circle, snapping
   /// when the remaining gap is under one frame's step.
   /// </summary>
   public static void AngularInterpol_RAD(ref float who, float to, float stepAutoTF) {
      stepAutoTF *= Time.deltaTime;                               // stepAutoTF in Rad/sec → stepAutoTF in Rad/frame
      while(who < 0) who += PI2;                                 // set who into [0; PI2[
      while(who >= PI2) who -= PI2;                      // see above
      while(to < 0) to += PI2;
      while(to >= PI2) to -= PI2;                       // set to into [0; PI2] - range use (and save ifs)

	   // Of the three candidate gaps, the first with magnitude under PI is the short way, e.g.
	   // who=6.0, to=0.2: dif1=-5.8 fails, dif2≈0.48 passes, so who increases past PI2 toward 0.2.
	   var dif1 = to - who;
	   var dif2 = to + PI2 - who;
	   var dif3 = to - PI2 - who;
	   var _plus = 0.0f;
	   if(Mathf.Abs(dif1) < PI) {
         if(dif1 < 0) { if(dif1 + stepAutoTF < 0.0f) _plus = -stepAutoTF; else _plus = 0.0f; }
         else { if(dif1 - stepAutoTF > 0.0f) _plus =  stepAutoTF; else _plus = 0.0f;} }
	   else if(Mathf.Abs(dif2) < PI) {
         if(dif2 < 0) { if(dif2 + stepAutoTF < 0.0f) _plus = -stepAutoTF; else _plus = 0.0f; }
         else { if(dif2 - stepAutoTF > 0.0f) _plus =  stepAutoTF; else _plus = 0.0f;} }
	   else if(Mathf.Abs(dif3) < PI) {
         if(dif3 < 0) { if(dif3 + stepAutoTF < 0.0f) _plus = -stepAutoTF; else _plus = 0.0f; }
         else { if(dif3 - stepAutoTF > 0.0f) _plus =  stepAutoTF; else _plus = 0.0f;} }
      // This also catches a gap of exactly PI, where no branch matched and who jumps straight to
      // to.
      if(_plus == 0.0f) { who = to; return; }         // little spee-up
      who += _plus;
   }

   /// <summary>
   /// Same stepping as AngularInterpol_RAD but noTimeFactor is a per-call step, and the applied
   /// step is returned, 0 once who has reached to.
   /// </summary>
   public static float AngularInterpol_RAD_noTimeFactor(ref float who, float to, float noTimeFactor){
      float delta = 0.0f;
      while(who < 0) who += PI2;                                 // set who into [0; PI2[
      while(who >= PI2) who -= PI2;                      // see above
      while(to < 0) to += PI2;
      while(to >= PI2) to -= PI2;                       // set to into [0; PI2] - range use (and save ifs)

	   var dif1 = to - who;
	   var dif2 = to + PI2 - who;
	   var dif3 = to - PI2 - who;
	   if(Mathf.Abs(dif1) < PI) {
         if(dif1 < 0) { if(dif1 + noTimeFactor < 0.0f) delta = -noTimeFactor; else delta = 0.0f; }
         else { if(dif1 - noTimeFactor > 0.0f) delta =  noTimeFactor; else delta = 0.0f;} }
	   else if(Mathf.Abs(dif2) < PI) {
         if(dif2 < 0) { if(dif2 + noTimeFactor < 0.0f) delta = -noTimeFactor; else delta = 0.0f; }
         else { if(dif2 - noTimeFactor > 0.0f) delta =  noTimeFactor; else delta = 0.0f;} }
	   else if(Mathf.Abs(dif3) < PI) {
         if(dif3 < 0) { if(dif3 + noTimeFactor < 0.0f) delta = -noTimeFactor; else delta = 0.0f; }
         else { if(dif3 - noTimeFactor > 0.0f) delta =  noTimeFactor; else delta = 0.0f;} }
      if(delta == 0.0f) { who = to; return(delta); }
      who += delta;
      return(delta);
   }

   /// <summary>
   /// Clamps Value into [min, max] in place.
   /// </summary>
   public static void Limit(ref float Value, float min, float max) {
      if(Value < min) { Value = min; return; }
      if(Value > max) Value = max;
   }

   public static float RADsin(float corner){
      // Truncates the angle toward zero to whole degrees and wraps negatives, e.g. -0.5 rad ≈
      // -28.6° gives -28, then index 332.
      int Round = (int)(corner / Mathf.PI * 180f); Round %= 360; if(Round < 0) Round += 360; return(sincostable[Round]);
   }

   public static float RADcos(float corner){
      // Cosine is read as the sine 90 degrees further on.
      int Round = (int)(corner / Mathf.PI * 180f + 90f); Round %= 360; if(Round < 0) Round += 360; return(sincostable[Round]);
   }

   public static float GRADsin(float corner){
      int Round = (int)corner; Round %= 360; if(Round < 0) Round += 360; return(sincostable[Round]);
   }

   public static float GRADcos(float corner){
      int Round = (int)(corner + 90); Round %= 360; if(Round < 0) Round += 360; return(sincostable[Round]);
   }

   /// <summary>
   /// Returns the squared distance without a square root, so results must be compared with squared
   /// thresholds.
   /// </summary>
   public static float FindDistance2D_opt(Vector2 p1, Vector2 p2){
      var dx = p2.x - p1.x; var d1 = dx * dx;
      var dy = p2.y - p1.y; dy *= dy;
      var distance = d1 + dy;
      return(distance);
   }

   public static float FindDistance3D_opt(Vector3 p1, Vector3 p2){
      var dx = p2.x - p1.x; var d1 = dx * dx;
      var dy = p2.y - p1.y; dy *= dy;
      var dz = p2.z - p1.z; dz *= dz;
      var distance = d1 + dy + dz;
      return(distance);
   }

   /// <summary>
   /// Rotates the point by -rot in the usual convention, e.g. (1,0) with rot=PI/2 becomes (0,-1),
   /// using the degree-truncated table values.
   /// </summary>
   public static void RotPointInLocalSpace_optSinCos(ref float localX, ref float localY, float rot){
      var sin = RADsin(rot);
      var cos = RADcos(rot);
      var h1 = localX;
      var v1 = localY;
      localX = h1 * cos + v1 * sin;
      localY = v1 * cos - h1 * sin;
   }

   public static void RotPointInLocalSpace(ref float localX, ref float localY, float rot){
      float sin = Mathf.Sin(rot);
      float cos = Mathf.Cos(rot);
      float h1 = localX;
      float v1 = localY;
      localX = h1 * cos + v1 * sin;
      localY = v1 * cos - h1 * sin;
   }

   /// <summary>
   /// With mul = div - 1 the inner term is (to - who) / div, e.g. mul=3, div=4, who=0, to=8 gives a
   /// target step of 2, scaled by deltaTime*10, so 2 at deltaTime 0.1.
   /// </summary>
   public static void Flow(ref float who, float to, int mul, int div) {
      who = who + ((who * mul + to) / div - who) * Time.deltaTime * 10f;
   }

   /// <summary>
   /// Weighted average of who (weight mul) and to (weight 1) divided by div, e.g. 0 and 8 with 3/4
   /// gives 2.
   /// </summary>
   public static void FlowNoTimeFactor(ref float who, float to, int mul, int div) {
      who = (who * mul + to) / div;
   }

   public static void Flow(ref Vector2 who, Vector2 to, int mul, int div){
      float torque = Time.deltaTime * 10f;
      who.x = who.x + ((who.x * mul + to.x) / div - who.x) * torque;
      who.y = who.y + ((who.y * mul + to.y) / div - who.y) * torque;
   }

   public static void Flow(ref Vector3 who, Vector3 to, int mul, int div){
      float torque = Time.deltaTime * 10f;
      who.x = who.x + ((who.x * mul + to.x) / div - who.x) * torque;
      who.y = who.y + ((who.y * mul + to.y) / div - who.y) * torque;
      who.z = who.z + ((who.z * mul + to.z) / div - who.z) * torque;
   }

   /// <summary>
   /// Shifts to and who by whole turns until who is at most 180 above to, so Flow approaches along
   /// the short way; both may end outside [0, 360).
   /// </summary>
   public static void AngularFlow_GRAD(ref float who, float to, int mul, int div) {
      while(to < 360f) to += 360f;
      while(who > 360f) who -= 360f;
      while(to - who > 180f) who += 360f;
      Flow(ref who, to, mul, div); 
   }

   void Awake(){
      // Entry i holds the sine of i degrees, matching the degree indices the lookup functions
      // compute.
      for(int i = 0; i < 360; i = i + 1) { sincostable[i] =  Mathf.Sin( 0.0174532924f * i); }
   }
}
