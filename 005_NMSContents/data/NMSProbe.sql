-- Sample of NMSProbe.MDB, the database of the NMS contents browser (005_NMSContents) and of
-- ModelProbeSA (003). The build runs this script into a new SQLite file (data/NMSProbe.targets).
-- revisions: one row per edition; only hasData 'Y' editions are listed, newest "Order" first.
--   Etitle's second word is the edition year.
-- contents: one row per edition ("Update") and division, package or section.
--   Revision 0: a division (code starting with a digit or PB) or a package (any other code).
--   Otherwise: the update in which the section was last revised.
--   Division, Package: binary digit strings, bit masks of membership.
--   Refs: related sections, one formatted number a line. Stds: reference TAB catalogue id TAB title.
--   History: Section!Number!Revision!Action entries joined by ~ (Action N new, D deleted,
--   another section number = number changed, empty = revised when Number = Revision).
--   SectAction D: the section is deleted in that edition.
CREATE TABLE revisions (BRIVIRENNum INTEGER PRIMARY KEY, "Order" INTEGER NOT NULL, Etitle TEXT, Ftitle TEXT, hasData TEXT);
INSERT INTO revisions VALUES (1301, 10, 'NMS 2013 Update 1301', 'DDN 2013 Mise à jour 1301', 'N');
INSERT INTO revisions VALUES (1401, 20, 'NMS 2014 Update 1401', 'DDN 2014 Mise à jour 1401', 'Y');
INSERT INTO revisions VALUES (1501, 30, 'NMS 2015 Update 1501', 'DDN 2015 Mise à jour 1501', 'Y');
CREATE TABLE contents ("Update" INTEGER NOT NULL, Section TEXT NOT NULL, Revision INTEGER NOT NULL, Division TEXT, Package TEXT,
  ETitle TEXT, FTitle TEXT, ENotes TEXT, FNotes TEXT, Refs TEXT, Stds TEXT, History TEXT, SectAction TEXT);
INSERT INTO contents VALUES (1401, '00*01', 0, '1', '', 'Procurement and Contracting Requirements', 'Exigences relatives aux approvisionnements et aux contrats', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '02', 0, '10', '', 'Existing Conditions', 'Conditions existantes', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '03', 0, '100', '1', 'Concrete', 'Béton', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '04', 0, '1000', '', 'Masonry', 'Maçonnerie', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '05', 0, '10000', '', 'Metals', 'Métaux', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '06', 0, '100000', '', 'Wood, Plastics and Composites', 'Bois, plastiques et composites', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '07', 0, '1000000', '', 'Thermal and Moisture Protection', 'Isolation thermique et protection contre l''humidité', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '08', 0, '10000000', '', 'Openings', 'Ouvertures', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '09', 0, '100000000', '', 'Finishes', 'Revêtements de finition', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '10', 0, '1000000000', '', 'Specialties', 'Ouvrages spéciaux', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '11', 0, '10000000000', '', 'Equipment', 'Équipements', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '12', 0, '100000000000', '', 'Furnishings', 'Ameublement et décoration', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '13', 0, '1000000000000', '', 'Special Construction', 'Constructions spéciales', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '14', 0, '10000000000000', '', 'Conveying Equipment', 'Systèmes transporteurs', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '21', 0, '100000000000000', '', 'Fire Suppression', 'Protection incendie', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '22', 0, '1000000000000000', '', 'Plumbing', 'Plomberie', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '23', 0, '10000000000000000', '', 'Heating, Ventilating and Air Conditioning (HVAC)', 'Chauffage, ventilation et conditionnement d''air (CVCA)', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '25', 0, '100000000000000000', '', 'Integrated Automation', 'Automatisation intégrée', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '26', 0, '1000000000000000000', '', 'Electrical', 'Électricité', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '27', 0, '10000000000000000000', '', 'Communications', 'Communications', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '28', 0, '100000000000000000000', '', 'Electronic Safety and Security', 'Sécurité électronique', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '31', 0, '1000000000000000000000', '', 'Earthwork', 'Terrassement', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '32', 0, '10000000000000000000000', '', 'Exterior Improvements', 'Aménagements extérieurs', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '33', 0, '100000000000000000000000', '', 'Utilities', 'Services publics', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '340000VAR', 0, '1000000000000000000000000', '', 'Transportation (Various)', 'Transport (divers)', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '340000ENG', 0, '10000000000000000000000000', '', 'Transportation (Engineering)', 'Transport (ingénierie)', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '35', 0, '100000000000000000000000000', '', 'Waterway and Marine Construction', 'Construction maritime et fluviale', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '42*44', 0, '1000000000000000000000000000', '', 'Process Equipment', 'Équipement industriel', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, 'PBARC', 0, '10000000000000000000000000000', '', 'UniFormat - Architectural', 'UniFormat - Architecture', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, 'PBENG', 0, '100000000000000000000000000000', '', 'UniFormat - Engineering', 'UniFormat - Ingénierie', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, 'SMALLBLDG', 0, '0', '1', 'Small Buildings Package', 'Ensemble petits bâtiments', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '00*01', 0, '1', '', 'Procurement and Contracting Requirements', 'Exigences relatives aux approvisionnements et aux contrats', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '02', 0, '10', '', 'Existing Conditions', 'Conditions existantes', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '03', 0, '100', '1', 'Concrete', 'Béton', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '04', 0, '1000', '', 'Masonry', 'Maçonnerie', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '05', 0, '10000', '', 'Metals', 'Métaux', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '06', 0, '100000', '', 'Wood, Plastics and Composites', 'Bois, plastiques et composites', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '07', 0, '1000000', '', 'Thermal and Moisture Protection', 'Isolation thermique et protection contre l''humidité', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '08', 0, '10000000', '', 'Openings', 'Ouvertures', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '09', 0, '100000000', '', 'Finishes', 'Revêtements de finition', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '10', 0, '1000000000', '', 'Specialties', 'Ouvrages spéciaux', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '11', 0, '10000000000', '', 'Equipment', 'Équipements', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '12', 0, '100000000000', '', 'Furnishings', 'Ameublement et décoration', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '13', 0, '1000000000000', '', 'Special Construction', 'Constructions spéciales', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '14', 0, '10000000000000', '', 'Conveying Equipment', 'Systèmes transporteurs', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '21', 0, '100000000000000', '', 'Fire Suppression', 'Protection incendie', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '22', 0, '1000000000000000', '', 'Plumbing', 'Plomberie', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '23', 0, '10000000000000000', '', 'Heating, Ventilating and Air Conditioning (HVAC)', 'Chauffage, ventilation et conditionnement d''air (CVCA)', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '25', 0, '100000000000000000', '', 'Integrated Automation', 'Automatisation intégrée', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '26', 0, '1000000000000000000', '', 'Electrical', 'Électricité', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '27', 0, '10000000000000000000', '', 'Communications', 'Communications', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '28', 0, '100000000000000000000', '', 'Electronic Safety and Security', 'Sécurité électronique', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '31', 0, '1000000000000000000000', '', 'Earthwork', 'Terrassement', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '32', 0, '10000000000000000000000', '', 'Exterior Improvements', 'Aménagements extérieurs', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '33', 0, '100000000000000000000000', '', 'Utilities', 'Services publics', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '340000VAR', 0, '1000000000000000000000000', '', 'Transportation (Various)', 'Transport (divers)', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '340000ENG', 0, '10000000000000000000000000', '', 'Transportation (Engineering)', 'Transport (ingénierie)', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '35', 0, '100000000000000000000000000', '', 'Waterway and Marine Construction', 'Construction maritime et fluviale', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, '42*44', 0, '1000000000000000000000000000', '', 'Process Equipment', 'Équipement industriel', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, 'PBARC', 0, '10000000000000000000000000000', '', 'UniFormat - Architectural', 'UniFormat - Architecture', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, 'PBENG', 0, '100000000000000000000000000000', '', 'UniFormat - Engineering', 'UniFormat - Ingénierie', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1501, 'SMALLBLDG', 0, '0', '1', 'Small Buildings Package', 'Ensemble petits bâtiments', NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO contents VALUES (1401, '002113', 1301, '1', NULL, 'Instructions to Bidders', 'Instructions aux soumissionnaires', 'SPEC NOTE: DESCRIPTION: Instructions to bidders for a stipulated price contract.', 'REDACTEUR OBJET: Instructions aux soumissionnaires pour un contrat à prix forfaitaire.', NULL, NULL, '002113!1301!1301!N', NULL);
INSERT INTO contents VALUES (1401, '011100', 1401, '1', NULL, 'Summary of Work', 'Sommaire des travaux', 'SPEC NOTE: DESCRIPTION: Work covered by the contract documents, work sequence and occupancy.', 'REDACTEUR OBJET: Travaux visés par les documents contractuels, calendrier et occupation.', '01 33 00', NULL, '011100!1301!1301!~011100!1401!1401!', NULL);
INSERT INTO contents VALUES (1401, '013300', 1301, '1', NULL, 'Submittal Procedures', 'Documents et échantillons à soumettre', 'SPEC NOTE: DESCRIPTION: Shop drawings, product data, samples and mock-ups.', 'REDACTEUR OBJET: Dessins d''atelier, fiches techniques, échantillons et maquettes.', '01 11 00', NULL, '013300!1301!1301!', NULL);
INSERT INTO contents VALUES (1401, '032000', 1301, '100', NULL, 'Concrete Reinforcing', 'Armatures pour béton', 'SPEC NOTE: DESCRIPTION: Reinforcing steel bars and welded wire fabric.', 'REDACTEUR OBJET: Barres d''armature et treillis métallique soudé.', '03 30 00', 'CSA G30.18' || char(9) || char(9) || 'Carbon steel bars for concrete reinforcement', '032000!1301!1301!', NULL);
INSERT INTO contents VALUES (1401, '033000', 1401, '100', NULL, 'Cast-in-place Concrete', 'Béton coulé en place', 'SPEC NOTE: DESCRIPTION: This section specifies cast-in-place concrete for footings, walls and slabs.' || char(10) || 'SPEC NOTE: SUPPORT: Coordinate with Section 03 20 00 - Concrete Reinforcing.' || char(10) || 'SPEC NOTE: ENVIRONMENTAL: Specify supplementary cementing materials to reduce cement content.' || char(10) || 'SPEC NOTE: Edit the exposure classes to suit the project.', 'REDACTEUR OBJET: La présente section porte sur le béton coulé en place des semelles, murs et dalles.' || char(10) || 'REDACTEUR VALIDATION: Coordonner avec la section 03 20 00 - Armatures pour béton.' || char(10) || 'REDACTEUR PROTECTION DE L''ENVIRONNEMENT: Prescrire des ajouts cimentaires pour réduire la teneur en ciment.', '01 33 00' || char(10) || '03 20 00', 'CSA A23.1/A23.2' || char(9) || '12345' || char(9) || 'Concrete materials and methods of concrete construction' || char(10) || 'ASTM C494/C494M', '033000!1301!1301!~033000!1401!1401!', NULL);
INSERT INTO contents VALUES (1401, '072100', 1301, '1000000', '1', 'Thermal Insulation', 'Isolants thermiques', 'SPEC NOTE: DESCRIPTION: Batt, board and loose fill insulation.', 'REDACTEUR OBJET: Isolants en matelas, en panneaux et en vrac.', NULL, NULL, '072119!1301!1301!~072100!1301!1301!072119', NULL);
INSERT INTO contents VALUES (1401, '092116', 1401, '100000000', NULL, 'Gypsum Board Assemblies', 'Revêtements en plaques de plâtre', 'SPEC NOTE: DESCRIPTION: Gypsum board on steel studs and furring.' || char(10) || 'SPEC NOTE: SUPPORT: Fire ratings per the building code.', 'REDACTEUR OBJET: Plaques de plâtre sur montants et fourrures d''acier.', '07 21 00', NULL, '092116!1301!1301!~092116!1401!1401!', NULL);
INSERT INTO contents VALUES (1401, '26050031', 1301, '1000000000000000000', NULL, 'Common Work Results for Electrical - Short Form', 'Électricité - Exigences générales - Devis abrégé', 'SPEC NOTE: DESCRIPTION: Short form electrical general requirements for small projects.', 'REDACTEUR OBJET: Exigences générales abrégées en électricité pour petits projets.', NULL, NULL, '26050031!1301!1301!N', NULL);
INSERT INTO contents VALUES (1401, 'B2010', 1301, '10000000000000000000000000000', NULL, 'Exterior Walls', 'Murs extérieurs', 'SPEC NOTE: DESCRIPTION: UniFormat performance section for exterior walls.', 'REDACTEUR OBJET: Section de performance UniFormat des murs extérieurs.', NULL, NULL, 'B2010!1301!1301!', NULL);
INSERT INTO contents VALUES (1501, '002113', 1301, '1', NULL, 'Instructions to Bidders', 'Instructions aux soumissionnaires', 'SPEC NOTE: DESCRIPTION: Instructions to bidders for a stipulated price contract.', 'REDACTEUR OBJET: Instructions aux soumissionnaires pour un contrat à prix forfaitaire.', NULL, NULL, '002113!1301!1301!N', NULL);
INSERT INTO contents VALUES (1501, '011100', 1401, '1', NULL, 'Summary of Work', 'Sommaire des travaux', 'SPEC NOTE: DESCRIPTION: Work covered by the contract documents, work sequence and occupancy.', 'REDACTEUR OBJET: Travaux visés par les documents contractuels, calendrier et occupation.', '01 33 00', NULL, '011100!1301!1301!~011100!1401!1401!', NULL);
INSERT INTO contents VALUES (1501, '013300', 1501, '1', NULL, 'Submittal Procedures', 'Documents et échantillons à soumettre', 'SPEC NOTE: DESCRIPTION: Shop drawings, product data, samples, mock-ups and electronic submittals.', 'REDACTEUR OBJET: Dessins d''atelier, fiches techniques, échantillons, maquettes et documents électroniques.', '01 11 00', NULL, '013300!1301!1301!~013300!1501!1501!', NULL);
INSERT INTO contents VALUES (1501, '032000', 1301, '100', NULL, 'Concrete Reinforcing', 'Armatures pour béton', 'SPEC NOTE: DESCRIPTION: Reinforcing steel bars and welded wire fabric.', 'REDACTEUR OBJET: Barres d''armature et treillis métallique soudé.', '03 30 00', 'CSA G30.18' || char(9) || char(9) || 'Carbon steel bars for concrete reinforcement', '032000!1301!1301!', NULL);
INSERT INTO contents VALUES (1501, '033000', 1401, '100', NULL, 'Cast-in-place Concrete', 'Béton coulé en place', 'SPEC NOTE: DESCRIPTION: This section specifies cast-in-place concrete for footings, walls and slabs.' || char(10) || 'SPEC NOTE: SUPPORT: Coordinate with Section 03 20 00 - Concrete Reinforcing.' || char(10) || 'SPEC NOTE: ENVIRONMENTAL: Specify supplementary cementing materials to reduce cement content.' || char(10) || 'SPEC NOTE: Edit the exposure classes to suit the project.', 'REDACTEUR OBJET: La présente section porte sur le béton coulé en place des semelles, murs et dalles.' || char(10) || 'REDACTEUR VALIDATION: Coordonner avec la section 03 20 00 - Armatures pour béton.' || char(10) || 'REDACTEUR PROTECTION DE L''ENVIRONNEMENT: Prescrire des ajouts cimentaires pour réduire la teneur en ciment.', '01 33 00' || char(10) || '03 20 00', 'CSA A23.1/A23.2' || char(9) || '12345' || char(9) || 'Concrete materials and methods of concrete construction' || char(10) || 'ASTM C494/C494M', '033000!1301!1301!~033000!1401!1401!', NULL);
INSERT INTO contents VALUES (1501, '035413', 1501, '100', NULL, 'Gypsum Cement Underlayment', 'Sous-couche en ciment-gypse', 'SPEC NOTE: DESCRIPTION: Poured gypsum cement underlayment over wood floors.', 'REDACTEUR OBJET: Sous-couche en ciment-gypse coulée sur planchers de bois.', '03 30 00', NULL, '035413!1501!1501!N', NULL);
INSERT INTO contents VALUES (1501, '072100', 1301, '1000000', '1', 'Thermal Insulation', 'Isolants thermiques', 'SPEC NOTE: DESCRIPTION: Batt, board and loose fill insulation.', 'REDACTEUR OBJET: Isolants en matelas, en panneaux et en vrac.', NULL, NULL, '072119!1301!1301!~072100!1301!1301!072119', NULL);
INSERT INTO contents VALUES (1501, '092116', 1401, '100000000', NULL, 'Gypsum Board Assemblies', NULL, NULL, NULL, NULL, NULL, '092116!1301!1301!~092116!1401!1401!', NULL);
INSERT INTO contents VALUES (1501, '26050031', 1401, '1000000000000000000', NULL, 'Common Work Results for Electrical - Short Form', 'Électricité - Exigences générales - Devis abrégé', NULL, NULL, NULL, NULL, '26050031!1301!1301!N~26050031!1501!1401!D', 'D');
INSERT INTO contents VALUES (1501, 'B2010', 1301, '10000000000000000000000000000', NULL, 'Exterior Walls', 'Murs extérieurs', 'SPEC NOTE: DESCRIPTION: UniFormat performance section for exterior walls.', 'REDACTEUR OBJET: Section de performance UniFormat des murs extérieurs.', NULL, NULL, 'B2010!1301!1301!', NULL);
