global using daltedor = sdc;
