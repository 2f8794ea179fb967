// LeastBright: at each pixel the less bright of the two pictures holds the middle of the
// transition. The first half goes from the old picture (s1) to that darker mix, the second half
// from it to the new picture (s0). c0.x: Progress, 0 to 1.
ps_2_0
def c2, 0.299, 0.587, 0.114, 0
def c3, 2, -1, 0, 0
dcl t0.xy
dcl_2d s0
dcl_2d s1
texld r0, t0, s0
texld r1, t0, s1
dp3 r2.x, r0, c2               // brightness of the new picture
dp3 r2.y, r1, c2               // and of the old one
sub r2.z, r2.x, r2.y
cmp r3, r2.z, r1, r0           // the less bright of the two
mul_sat r4.x, c0.x, c3.x       // first half: 0 to 1
mad_sat r4.y, c0.x, c3.x, c3.y // second half: 0 to 1
lrp r5, r4.x, r3, r1
lrp r6, r4.y, r0, r5
mov oC0, r6
