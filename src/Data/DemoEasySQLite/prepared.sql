CREATE TABLE "ChunkData" ("key" TEXT PRIMARY KEY NOT NULL, "value" INTEGER, "WIN" INTEGER, "TIE" INTEGER, "LOST" INTEGER, "COUNT" INTEGER);
INSERT INTO "ChunkData" VALUES ('player', 0, 0, 0, 0, 0);
CREATE TABLE "Item" ("id" INTEGER PRIMARY KEY NOT NULL, "name" TEXT, "count" INTEGER);
INSERT INTO "Item" VALUES (1, 'Bat', 2), (2, 'Ball', 6), (3, 'Stumps', 3);
