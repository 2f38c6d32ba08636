namespace IFSCL.VirtualWorld;

using IFSCL.Programs;

public abstract class SMapElement : LyokoElement {

	public override void Init() {
		// nomTraduit is set to nom unchanged.
		this.nomTraduit = this.nom;
	}

    public virtual void OnUndiscovered(bool silent) {
        // Deactivating the whole game object hides it; silent is ignored here.
        gameObject.SetActive(false);
    }

	/// <summary>
	/// This does not reactivate an object that OnUndiscovered deactivated.
	/// </summary>
	public virtual void OnDiscovered(bool silent) {}

	/// <summary>
	/// Each mouse handler runs the base behavior first, then passes this game object to the
	/// PrgSeaMap graph.
	/// </summary>
	public override void OnMouseOverRaycast() {
		base.OnMouseOverRaycast();
		ProgramsF.GetA_SC<PrgSeaMap>().graph.OnOverObject(this.gameObject);
	}

	public override void OnMouseExitRaycast() {
		base.OnMouseExitRaycast();
		ProgramsF.GetA_SC<PrgSeaMap>().graph.OnExitObject(this.gameObject);
	}

	public override void OnMouseDownRaycast(bool isDoubleClick, bool isRight, bool isLeft) {
		base.OnMouseDownRaycast(isDoubleClick, isRight, isLeft);
		ProgramsF.GetA_SC<PrgSeaMap>().graph.OnSelectObject(this.gameObject);
	}
}
