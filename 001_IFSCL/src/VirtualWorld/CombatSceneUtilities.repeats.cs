using Lyoko_TPS;
