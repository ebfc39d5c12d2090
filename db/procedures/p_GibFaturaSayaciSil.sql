DELETE FROM GibFaturaSayaci WHERE ID = @ID;
