namespace IFSCL
{
	/// <summary>
	/// EMPTY is 0, so an unset block reads as EMPTY. Values follow declaration order; append new
	/// block types after GRAPH_SOLVER so stored integers keep their meaning.
	/// </summary>
	public enum CodeBlockType
	{
		EMPTY,
		INITIALIZATION,
		MAIN_CORE,
		TERMINATE,
		USER_AFFECT,
		DETECTION_THREAD,
		OPTICAL_FRAG,
		PROCESS_KILLER,
		CUSTOM_INPUT,
		PATTERN_RECO,
		QUANTUM_SIM,
		AUTOMATOR,
		EVO_OPTIM,
		SIM_MODELING,
		TOWER_ANALYSIS,
		COMPUTE_NEUROMORPH,
		DATA_PART,
		CHAOS_DYNAMICS,
		SYSTEM_CALC,
		INERTIAL_DEGFRAG,
		PARALLELISM,
		STATE_TRANSFER,
		QUANTUM_DECOHERENCE,
		NORMALIZATION,
		SUPERDENSE_CODING,
		ENVIRONMENT_AFFECT,
		SUPERVISED_LEARN,
		SWARM_BEHAVIOR,
		SUPERLISTER,
		PRAGMATA,
		BAYESIAN_INF,
		DATA_AGGREGATION,
		COMBINAT_OPTIM,
		SPECTRAL_CLUSTER,
		PROBAB_GRAPH,
		FOURIER_TRANSF,
		NONLINEAR_DIMENSION,
		SYSTEM_CORE,
		MARKOV_CHAIN,
		TOPOLOGICAL_DATA,
		MARTINGALE_PROCESS,
		HAWKES_PROCESS,
		GRAPH_SOLVER,
		// Block types the Programs files use, written from their callers (helper progA): notice blocks show and act as locked in the macrocode editor; EXOGEN_MATKEY, SIM_MATKEY from vPackFile's and CallToAction's callers.
		notice, EXOGEN_MATKEY, SIM_MATKEY
	}
}
